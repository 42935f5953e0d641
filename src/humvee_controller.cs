/*
 * Drives a humvee along the NavMesh to an end point and opens fire near it. Start picks the end
 * point from the humvee_end_pos object's list, by spawn id when one is set. Every fifth frame,
 * Update checks whether the humvee is within a random stopping distance, then stops it and sends
 * start_firing to weapon. explode and damage_is each destroy it once, leaving an optional wreck.
 */
using UnityEngine;
using UnityEngine.AI;


public class humvee_controller : MonoBehaviour {


	public GameObject weapon;

	class_of_trans start_pos_script;

	class_of_trans end_pos_script;


	NavMeshAgent agent ;

	public GameObject destroyed_car;

	public GameObject air_strike_explosion;

	int total_health = 100;


	int max_start_pos;

	int max_end_pos;

	bool is_moving;

	Vector3 target_point;

	int counter;

	float stopping_distance;

	bool is_destroyed;

	int my_pos_id = -1;


	void Start () {



			is_destroyed = false;


			start_pos_script = GameObject.FindGameObjectWithTag ("humvee_spawn_pos").GetComponent<class_of_trans> ();

			end_pos_script = GameObject.FindGameObjectWithTag ("humvee_end_pos").GetComponent<class_of_trans> ();

			max_start_pos = start_pos_script.trasn.Length;

			max_end_pos = end_pos_script.trasn.Length;

			agent = this.gameObject.GetComponent<NavMeshAgent> ();

			int end_pos;

		 // The spawn id is used only if set_spawn_id ran before Start and the id is inside the
		 // list; otherwise the end point is random.
		 if (my_pos_id == -1 || my_pos_id >= max_end_pos) {
		
		  end_pos = Random.Range (0, max_end_pos);

		 } else {

		   end_pos = my_pos_id;


		 }




			agent.SetDestination (end_pos_script.trasn [end_pos].position);

			target_point = end_pos_script.trasn [end_pos].position;

			agent.speed = Random.Range (7f, 9f);

			is_moving = true;

			// Integer Range excludes the maximum, so the stopping distance is 5 to 14 units.
			stopping_distance = Random.Range (5, 15) ;






	}




	void Update () {

		if (is_moving) {

			counter++;

			if (counter >= 5) {

				counter = 0;

				if (Vector3.Distance (transform.position, target_point) <= stopping_distance) {

						// Clearing is_moving makes the check and the start_firing message happen
						// only once.
						agent.Stop ();

						is_moving = false;

						if (weapon != null) {

							weapon.SendMessage ("start_firing");

						}

				}

			}

		}

	}


	public void explode(){

		if (!is_destroyed) {

			is_destroyed = true;

			GameManager.humvee_destroyed++;


			if (destroyed_car) {

				// The wreck copies the humvee's local rotation.
				Instantiate (destroyed_car, transform.position, Quaternion.identity).transform.localEulerAngles = transform.localEulerAngles;

				Destroy (this.gameObject);

			} else {

				Destroy (this.gameObject);

			}


		}



	}

	public void damage_is(float damage_amount){


		if (is_destroyed) {

			return;

		}



		// Health starts at 100 and each hit is truncated to int. Example: hits of 60.9 and 40
		// leave exactly 0, which destroys it.
		total_health -= (int)damage_amount;

		if (total_health <= 0 && !is_destroyed) {

			is_destroyed = true;

			GameManager.humvee_destroyed++;

			if (destroyed_car) {

				Instantiate (destroyed_car, transform.position, Quaternion.identity).transform.localEulerAngles = transform.localEulerAngles;

				if (air_strike_explosion) {
					
					Instantiate (air_strike_explosion,transform.position,Quaternion.identity);

				}

				Destroy (this.gameObject);

			} else {

				if (air_strike_explosion) {
					
					Instantiate (air_strike_explosion,transform.position,Quaternion.identity);

				}

				Destroy (this.gameObject);

			}



		}



	}


	/// <summary>
	/// Only affects the end point if called before Start.
	/// </summary>
	public void set_spawn_id (int id){

		my_pos_id = id;
	
	}

}
