using UnityEngine;

public class look_at_player : MonoBehaviour {

	Transform player;

	// Use this for initialization
	void Start () {
	
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {

		Quaternion rotation = Quaternion.LookRotation(player.position - transform.position); //calculate rotation
        
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation,0.1f); //and roatate

	}

}
