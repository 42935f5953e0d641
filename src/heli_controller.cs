/*
 * Tracks a helicopter's health and destroys it once. damage_is lowers health from 999, and when it
 * drops below zero it counts the kill, passes the same damage to each listed tower enemy, breaks
 * the mesh through DestroyIt and removes the parent object.
 */
using UnityEngine;
using DestroyIt;

public class heli_controller : MonoBehaviour {

	Transform player;

	bool flying;

	int counter;

	bool need_rotation;

	public GameObject[] enemy_in_tower = new GameObject[0];

	bool is_destroyed;

	int total_health;

	Transform temp_target;

	int enemy_count;

	int my_pos_id = -1;


    void Start () {

		total_health = 999;

		enemy_count = enemy_in_tower.Length;

    }


	void Update () {
		
	}


	public void explode(){
		
	}


	public void my_spawn_id(int id){

		my_pos_id = id;
	
	}


	public void damage_is(float damage_amount){
	
		if (is_destroyed) {


			return;
		
		} 
			


		total_health -= (int)damage_amount;

		// The test is strictly below zero: 999 damage leaves 0 and keeps it alive, while 1000
		// destroys it.
		if (total_health < 0 && !is_destroyed) {


			is_destroyed = true;

			GameManager.heli_destroyed++;

			foreach (GameObject enemy in enemy_in_tower) {

				if (enemy != null) {
					enemy.SendMessage ("damage_is", damage_amount);

				}
			}


			gameObject.GetComponent<Destructible> ().ApplyDamage (damage_amount);


			GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage("building_blast_sound");

			// Untagging keeps later tag lookups from finding the wreck.
			gameObject.tag = "Untagged";

			if (gameObject.transform.parent != null) {

				Destroy (gameObject.transform.parent.gameObject);

			}


		}
	
	
	
	}




}
