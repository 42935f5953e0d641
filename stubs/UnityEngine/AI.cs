// Stand-in for the navigation mesh agent: it moves in a straight line toward its destination at
// its speed, turning to face the way it goes.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }
        /// <summary>
        /// Fixed here: a path is never pending and is always complete, where Unity computes it over
        /// the mesh and may report it partial or invalid.
        /// </summary>
        public bool pathPending => false;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0;

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        public void Stop() => isStopped = true;
        public void Stop(bool stopUpdates) => isStopped = true;
        public void Resume() => isStopped = false;
        public void ResetPath() => hasPath = false;
        public bool Warp(Vector3 position) { transform.position = position; hasPath = false; return true; }

        void Update()
        {
            if (!hasPath || isStopped) return;
            var flat = destination - transform.position;
            flat.y = 0;
            if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
