using UnityEngine;

public class class_of_trans : MonoBehaviour {

	public Transform[] trasn;

	// Use this for initialization
	void Start () {
	
	}
}
