// Stand-ins for two third-party Unity assets: DestroyIt's Destructible (it loses hit points and, at
// zero, is replaced by its destroyed form or removed) and NavMeshExtension's PortalManager (the
// path between two points is the two points).
using UnityEngine;

namespace DestroyIt
{
    public class Destructible : MonoBehaviour
    {
        public float hitPoints = 1;
        public GameObject destroyedForm;
        public void ApplyDamage(float amount)
        {
            hitPoints -= amount;
            if (hitPoints > 0) return;
            if (destroyedForm != null) Instantiate(destroyedForm, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}

namespace NavMeshExtension
{
    public static class PortalManager
    {
        public static Vector3[] GetPath(Vector3 from, Vector3 to) => new[] { from, to };
    }
}
