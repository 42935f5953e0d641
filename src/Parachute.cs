/*
 * Lets the object fall under physics, then after four seconds hides the parachute and enables
 * enemy_attacking_tower.
 */
using UnityEngine;

public class Parachute : MonoBehaviour
{
    public GameObject parachute;
    void Start()
    {
        GetComponent<Rigidbody>().useGravity = true;
GetComponent<Rigidbody>().isKinematic = false;
         // Invoke finds shoot by name, so renaming the method silently stops this.
         Invoke("shoot",4f);
    }

    void Update()
    {
       
    }
    void shoot()
    {
        parachute.SetActive(false);
        GetComponent<enemy_attacking_tower>().enabled=true;
    }
}
