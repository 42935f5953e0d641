using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class force_to_rigidbody : MonoBehaviour {

	public float force = 5;

	void Start () {

		force = -7;

		GetComponent<Rigidbody>().AddRelativeForce(force * Vector3.left);

		StartCoroutine ("make_kinematics");

	}


	IEnumerator make_kinematics () {
		
		yield return new WaitForSeconds (1.5f);

		GetComponent<Rigidbody> ().isKinematic = true;

	
	}

	//The force needs to be applied to the object within Update
	void Update ()
	{
		GetComponent<Rigidbody>().AddRelativeForce(force * Vector3.left);
	}
}
