/*
 * Moves to each rocket impact, spawns an explosion there and, one frame later, damages every
 * object tagged enemy_soldier according to its distance from that point.
 */
using UnityEngine;
using System.Collections;

public class rocket_damage_controller : MonoBehaviour {

	public float max_explode_distance = 15;
	public float min_explode_distance;
	public GameObject explosion;
	float damage_is;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	public void rocket_hit(Transform pos)
	{
		transform.position = pos.position;
		Instantiate(explosion,pos.position,Quaternion.identity);
		StartCoroutine(check_and_strike());
	}

	IEnumerator check_and_strike()
	{

	
					yield return null;

					foreach ( GameObject obj in GameObject.FindGameObjectsWithTag("enemy_soldier"))

					{
						if(obj != null)
						{
						float dist = Vector3.Distance(obj.transform.position,transform.position);
					
						// Closer than min_explode_distance takes 1500, otherwise within
						// max_explode_distance takes 50. For example, with min 5 and max 15, an
						// enemy at 10 units takes 50 and one at 20 takes nothing.
						if(dist < min_explode_distance && obj != null)
						{
								damage_is = 1500;
							obj.SendMessage("damage_is",damage_is);

						}else if(dist < max_explode_distance && obj != null)
					    	       {

								obj.SendMessage("damage_is",50.0f);

							}

							 
						}




					}
					
		

	}

}
