/*
 * On start, pushes each listed rigidbody once with a force built from its own world position, with
 * the height component multiplied by ten.
 */
using UnityEngine;

public class upperja : MonoBehaviour {

	public GameObject[] parts;
	void Start () 
	{
		var random = Random.Range (0, 10);
		random = 10;

		foreach (var item in parts) 
		{
			item.GetComponent<Rigidbody> ().AddForce (new Vector3 (item.transform.position.x, item.transform.position.y * random, item.transform.position.z));
		}
	}

	void Update () 
	{
		
	}
}
