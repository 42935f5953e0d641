/*
 * Moves the NavMeshAgent toward a clicked point. Each left click raycasts from the main camera,
 * moves one pointer object to the hit point, and asks NavMeshExtension.PortalManager.GetPath for
 * waypoints. It then restarts GoToDestination, which walks the waypoints pair by pair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
public class AgentController : MonoBehaviour
{
    public GameObject pointer;

    /// <summary>
    /// Static, so the first instance to start creates the pointer and every later instance reuses
    /// it.
    /// </summary>
    static GameObject pointerObj;
    NavMeshAgent agent;
    Vector3[] path;

    void Start()
    {
        if (!pointerObj)
        {
            pointerObj = Instantiate(pointer, transform.position, Quaternion.identity);
        }

        agent = GetComponent<NavMeshAgent>();
    }

    void Update ()
    {
        RaycastHit hit;

        if (Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                pointerObj.transform.position = hit.point;
                path = NavMeshExtension.PortalManager.GetPath(transform.position, pointerObj.transform.position);
                
                // Stopping the running walk first keeps an earlier route from competing with the
                // new one.
                StopAllCoroutines();
                StartCoroutine(GoToDestination());
            }
        }
    }

    IEnumerator GoToDestination()
    {
        // Waypoints are used in pairs, because the loop and the ++i each step once. With four
        // points the agent warps to 0, walks to 1, warps to 2 and walks to 3.
        for (int i = 0; i < path.Length; i++)
        {
            agent.Warp(path[i]);
            agent.SetDestination(path[++i]);

            while (agent.pathPending)//calculating a path. 
            {
                yield return null;
            }

            float remain = agent.remainingDistance;
            // Waits until the remaining distance is finite and within the stopping distance, and
            // the computed path is complete.
            while (remain == Mathf.Infinity  || remain - agent.stoppingDistance > float.Epsilon || agent.pathStatus != NavMeshPathStatus.PathComplete)
            {
                remain = agent.remainingDistance;
                yield return null;
            }
        }
        agent.Stop(true);
    }
}
