/*
 * Fires projectiles from an enemy at the player. Update waits until the player is within
 * min_distance of the enemy's root object, then sets can_fire after a two-second delay. After
 * that, shoot runs every frame and limits its own rate by Time.time. start_firing skips the delay,
 * and nothing fires while the InGameGUI mode is non-zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemy_weapon_controller : MonoBehaviour
{
	Transform player;

	Vector3 player_pos;

	int counter;

	bool can_fire;

	float next_fire_time;

	public float fire_rate = 0.04f;

	float simple_fire_rate;

	float rocket_fire_rate;

	bool fire_rocket_on;

	int number_of_fire;

	InGameGUI gui_script;

	int bullet_counter;

	public float min_distance;

	public GameObject bullet_prefab;

	public Transform bullet_pos;

	public bool has_rocket;

	public GameObject rocket_prefab;


	void Start () {

		player = GameObject.FindGameObjectWithTag ("Player").transform;

		player_pos = player.position;

		// With has_rocket set, firing starts in rocket mode at the same rate as bullets.
		if (has_rocket) {

			simple_fire_rate = fire_rate;
			rocket_fire_rate = fire_rate;

			int fire_range = Random.Range (0, 2);

			fire_rocket_on = true;

			fire_rate = rocket_fire_rate;


		}


		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
	}



	void Update () {

		if (gui_script.Mode != 0) {

			return;
		}

		if (!can_fire) {


			counter++;

			if (counter >= 5) {

				counter = 0;

				// Distance is measured from the root of the hierarchy, so the weapon can sit on a
				// child object. While the player stays in range, a new two-second coroutine can
				// start every fifth frame until the first one sets can_fire; each one only sets
				// the flag.
				float distance = Vector3.Distance (player.transform.position, this.transform.root.gameObject.transform.position);

				if (distance < min_distance) {

					StartCoroutine (enable_fire ());

				}


			}

		} else {

			shoot ();


		}


	}


	public IEnumerator enable_fire(){

		yield return new WaitForSeconds (2);

		can_fire = true;

	}


	public void shoot()
	{
		if (!has_rocket) {

			// Fires when more than fire_rate seconds have passed since the last shot. Example:
			// with fire_rate 0.04 and a shot at 1.00 s, the next shot comes after 1.04 s, and
			// never more than one per frame.
			if (Time.time > next_fire_time + fire_rate) {
				next_fire_time = Time.time;

				GameObject clone = Instantiate (bullet_prefab, bullet_pos.position, Quaternion.identity);

				enemy_bullet_mover mover = clone.GetComponent<enemy_bullet_mover>();

				// Aims at player_pos, captured in Start or get_player_pos, with up to one unit of
				// random offset in x and y.
				mover.target = new Vector3 (player_pos.x + Random.Range (0, 1f),player_pos.y + Random.Range (0, 1f), player_pos.z);
			}


		} else {


			if (!fire_rocket_on) {

				if (Time.time > next_fire_time + fire_rate) {
					next_fire_time = Time.time;

					GameObject clone = Instantiate (bullet_prefab, bullet_pos.position, Quaternion.identity);

					enemy_bullet_mover mover = clone.GetComponent<enemy_bullet_mover>();

					mover.target = new Vector3(player.position.x,player.position.y,player.position.z);

					number_of_fire++;

					can_fire_change (50);

					bullet_counter++;

					if (bullet_counter == 1) {

						Camera.main.SendMessage ("play_under_heavy_fire", SendMessageOptions.DontRequireReceiver);


					}



				}





			} else {

					if (Time.time > next_fire_time + fire_rate) {
						next_fire_time = Time.time;

						GameObject clone_rocket = Instantiate (rocket_prefab, bullet_pos.position, Quaternion.identity);

						enemy_rocket_mover rocket_mover = clone_rocket.GetComponent<enemy_rocket_mover>();

						// Rockets aim at the stored position with the same random offset and are
						// turned to face it.
						rocket_mover.target = new Vector3 (player_pos.x + Random.Range (0, 1f),player_pos.y + Random.Range (0, 1f), player_pos.z);


						clone_rocket.transform.LookAt (rocket_mover.target);




						number_of_fire++;

						can_fire_change (1);

					}
				

			}





		}

	 }




	public void start_firing(){

		can_fire = true;

	 }

	/// <summary>
	/// When number_of_fire reaches max, resets the count and switches to rocket mode and the rocket
	/// rate.
	/// </summary>
	public void can_fire_change(int max)
	{
		if (number_of_fire >= max) {

			number_of_fire = 0;

			int fire_range = Random.Range (0, 2);

			fire_rocket_on = true;

			fire_rate = rocket_fire_rate;


		}



	}


	/// <summary>
	/// Updates the stored aim point used by bullets and rockets.
	/// </summary>
	public void get_player_pos(){

		player = GameObject.FindGameObjectWithTag ("Player").transform;

		player_pos = player.position;

	}



}
