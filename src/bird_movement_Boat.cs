/*
 * Drives this object around the children of the object tagged boat_wandering_pos. Each frame it
 * turns toward the current waypoint with a damped slerp and moves forward at chasing_speed. On
 * every fifth frame it checks whether it is within 3.3 units. On arrival, the waypoint's
 * speed_giver flags may end the game or send start_action to every enemy soldier before the next
 * waypoint is chosen. Nothing moves while the golden bullet effect or the tutorial is running.
 */
using UnityEngine;

public class bird_movement_Boat : MonoBehaviour {

	Transform[] way_points;
	GameObject player;
	bool is_moving, is_effect_called;
	int frame_counter;
	Vector3 current_target, final_target;
	float chasing_speed = 10;
	int current_pt = -1;
	int route_pt;
	float damping = 0.9f;

	bool can_alert_local, can_fail_level_local;

	bool slow_speed, increase_speed_bool;



	void Start () 
	{
		get_trans_container ();
		next_pt ();
	}

	void Update()
	{
		if (golden_effect_controller.is_golden_bullet) {
			return;
		}
		if (tutorial.is_tut_running) {
			return;
		}
		if (is_moving) {
			Quaternion gaze = Quaternion.LookRotation (current_target - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, gaze, Time.deltaTime * damping);
			transform.Translate (Vector3.forward * chasing_speed * Time.deltaTime);
			frame_counter++;
			if (frame_counter >= 5) {
				frame_counter = 0;
				if (Vector3.Distance (transform.position, current_target) <= 3.3f) {
					is_moving = false;
					if (can_fail_level_local && GameObject.FindGameObjectsWithTag ("enemy_soldier").Length >= 0 && GameObject.FindGameObjectWithTag ("ingamegui") != null) {
						GameObject.FindGameObjectWithTag ("ingamegui").SendMessage ("game_lost_called");
					}
					if (can_alert_local) {
						var soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
						foreach (var item in soldiers) {
							item.SendMessage ("start_action");
						}
					}
					next_pt ();
				}
			} else {
				if (transform.position == current_target) {
					is_moving = false;
					next_pt ();
				}
			}


		}
	}

	public void next_pt()
	{
		// Index 0 is the container itself, so after the last child the route restarts at 1. With 5
		// entries, it runs 1, 2, 3, 4, 1.
		route_pt++;

		if (route_pt >= way_points.Length)
			route_pt = 1;

		current_pt = route_pt;
		current_target = way_points [current_pt].position;
		is_moving = true;


		// Every waypoint needs a speed_giver, and the waypoint's values are read only while an env
		// object exists.
		if (GameObject.FindGameObjectWithTag ("env") != null) 
		{
			slow_speed = way_points [current_pt].GetComponent<speed_giver> ().interjection_point;
			// show_enemy is sent only when an interjection point ends an increase_speed override.
			// Otherwise the speed is the waypoint's, unless that override holds it at 10.
			if (slow_speed == false && increase_speed_bool == false) 
			{
				chasing_speed = way_points [current_pt].GetComponent<speed_giver> ().speed;
			} 
			else if(slow_speed && increase_speed_bool)
			{
				GameObject.FindGameObjectWithTag ("env").SendMessage ("show_enemy");
				slow_speed = false;
				increase_speed_bool = false;
				chasing_speed = way_points [current_pt].GetComponent<speed_giver> ().speed;
			}
			if (slow_speed == true) 
			{
				chasing_speed = way_points [current_pt].GetComponent<speed_giver> ().speed;
			}

			can_alert_local = way_points [current_pt].GetComponent<speed_giver> ().can_alert;
			can_fail_level_local = way_points [current_pt].GetComponent<speed_giver> ().can_fail_level;


		} 
		else 
		{
			Debug.Log ("Bird_Movement_1 ::: Not able to get env");
		}
	}

	public void increase_speed()
	{
		increase_speed_bool = true;
		chasing_speed = 10;
	}




	public void get_trans_container () 
	{
		if (GameObject.FindGameObjectWithTag ("boat_wandering_pos") != null) {
			way_points = GameObject.FindGameObjectWithTag ("boat_wandering_pos").GetComponentsInChildren<Transform> ();
		} else {
			Debug.Log ("heli_wandering_pos Container Could not found");
		}

	}

}
