/*
 * Handles destructible barrels, tanks and buildings. Damage, rocket hits or an air strike spawn
 * destroy_prefab debris and start check_and_strike. One frame later, that coroutine kills or
 * alerts nearby enemy_soldier objects, plays a blast sound, changes the music and destroys this
 * object. On level 2, tanks also show a one-time tutorial tracked in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class on_barrel_explode : MonoBehaviour {

	public GameObject pointer;

	public bool is_barrel;

	public bool is_tank;

	public GameObject explosion_particles;

	public bool is_building;

	public Transform explode_points;


	public GameObject[] destroy_prefab = new GameObject[2];

	float max_explode_distance = 6;

	float min_explode_distance = 6;

	float health = 1500;

	float overall_damage;

	void Start () {

		// Creates the tank_tut flag on first run so the checks below read 0.
		if (!PlayerPrefs.HasKey ("tank_tut")) {

			PlayerPrefs.SetInt ("tank_tut",0);

		}

		if (GameManager.level_no == 2 && PlayerPrefs.GetInt ("tank_tut") == 0 && is_tank) {

			Invoke ("Tank_Tut", 2);


		}

	}


	public void Tank_Tut(){


		// Checked again after the delay, so only the first tank to get here shows the panel; the
		// flag is saved before the panel appears.
		if (GameManager.level_no == 2 && PlayerPrefs.GetInt ("tank_tut") == 0) {

			PlayerPrefs.SetInt ("tank_tut",1);

			if (pointer) {

				pointer.SetActive (true);

			}

			GameObject.FindGameObjectWithTag ("ingamegui").SendMessage ("show_Tanks_Tut_Panel");

		}







	}
	public void explode_barrel(){

		// Buildings lose 100 per call, so from 1500 they collapse on the fifteenth call; other
		// props break on every call.
		health -= 100;

		if (is_building && health <= 0) {

			foreach (GameObject prefab in destroy_prefab) {



				Instantiate (prefab, this.transform.position, this.transform.rotation);

			}

			StartCoroutine (check_and_strike ());
		} else if (!is_building) {

			foreach (GameObject prefab in destroy_prefab) {



				Instantiate (prefab, this.transform.position,  Quaternion.Euler(-90,0,0));

			}

			StartCoroutine (check_and_strike ());

		}


		// A tank is not a building, so it gets the debris above plus its explosion particles and
		// an extra destroy_prefab[0].
		if (is_tank) {

			Instantiate(explosion_particles,explode_points.position,explode_points.rotation);
			Instantiate (destroy_prefab [0], this.transform.position,Quaternion.identity);

			this.tag = "Untagged";
		}
	}


	/// <summary>
	/// Rocket hits break the prop at once, without checking health.
	/// </summary>
	public void explode_barrel_rocket(){



		if (is_building == true) {

			foreach (GameObject prefab in destroy_prefab) {



				Instantiate (prefab, this.transform.position, this.transform.rotation);

			}

			StartCoroutine (check_and_strike ());
		} else if (is_building == false) {

			foreach (GameObject prefab in destroy_prefab) {



				Instantiate (prefab, this.transform.position,  Quaternion.Euler(-90,0,0));

			}

			StartCoroutine (check_and_strike ());

		}

	}




	IEnumerator check_and_strike(){

		// Waits one frame before searching for soldiers.
		yield return null;

		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("enemy_soldier")) {

			if (enemy != null) {

				float distance = Vector3.Distance (enemy.transform.position, transform.position);

				// Soldiers within 20 units of a destroyed building get die_with_building, and
				// those within min_explode_distance of any prop die from the blast.
				if (distance < 20 && enemy != null && is_building == true) {


					enemy.SendMessage ("die_with_building", SendMessageOptions.DontRequireReceiver);

				}

				if (distance < min_explode_distance && enemy != null) {


					enemy.SendMessage ("die_with_barrel_explosion");

				} else if (distance < max_explode_distance && enemy != null) {

					enemy.SendMessage ("damage_is",50f);

				}



				if (enemy != null) {

					// Every soldier still present is told to start shooting.
					enemy.SendMessage ("start_shooting", SendMessageOptions.DontRequireReceiver);

				}






			}

		}




		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {

			if (is_building == true) {

				GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("building_blast_sound");

			} else {



				GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("barrel_shot_sound");

			}





		}


		if (GameObject.FindGameObjectWithTag ("ingame_music") != null) {

			GameObject.FindGameObjectWithTag ("ingame_music").SendMessage ("change_music",2);

		}


		// Removes the prop after all messages and sounds have been sent.
		Destroy (this.gameObject);
	}



	public void die_with_air_strike(){

		Instantiate (explosion_particles,explode_points.position,explode_points.rotation);

			if (is_tank) {

				Instantiate (destroy_prefab [0], this.transform.position,Quaternion.identity);

				this.tag = "Untagged";

			
				// Only tanks notify the env object to check for waves.
				GameObject.FindGameObjectWithTag ("env").SendMessage ("CheckForWaves");
			}



				if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
				

					GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("barrel_shot_sound");

				}





		StartCoroutine (check_and_strike ());

	}


	public void damage_is(float damage){

		overall_damage += damage;

		// A tank explodes once its total damage reaches 600, for example 250 + 250 + 100; a barrel
		// explodes on any damage.
		if (is_tank && overall_damage >= 600 && is_tank) {

			explode_barrel ();
		}

		if (is_barrel) {
			explode_barrel ();
		}

	}


}
