/*
 * Copies the rotation of the object tagged lookingpos onto this object once at Start.
 */
using UnityEngine;

public class heli_to_look : MonoBehaviour {
	GameObject start_pos;
	
	void Start () {
		start_pos = GameObject.FindGameObjectWithTag("lookingpos");
		transform.rotation = start_pos.transform.rotation;
	}
	
	void Update () {
		
	}
}
