using UnityEngine;

public class lookat : MonoBehaviour {


	private GameObject look;

	// Use this for initialization
	void Start () {

		look = GameObject.FindGameObjectWithTag ("look");
		gameObject.transform.LookAt (look.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
