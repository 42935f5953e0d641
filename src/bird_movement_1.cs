/*
 * Moves this object along the child transforms of the object tagged heli_wandering_pos, steering
 * gradually toward each one while driving forward. Each waypoint's speed_giver sets the speed, and
 * decides whether reaching it fails the level or alerts enemy soldiers. Arrival is tested by
 * distance on every fifth frame. Movement pauses while the golden bullet effect or the tutorial is
 * running. The container must be found in Start before next_pt indexes it.
 */
using UnityEngine;

public class bird_movement_1 : MonoBehaviour {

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
					// Length is never negative, so only the waypoint flag and the presence of the
					// GUI object decide this.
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
				// Between distance checks, only an exact position match ends the leg.
				if (transform.position == current_target) {
					is_moving = false;
					next_pt ();
				}
			}


		}
	}

	public void next_pt()
	{
		// GetComponentsInChildren includes the container's own transform at index 0, so the wrap
		// goes to 1. With 4 entries, the route runs 1, 2, 3, 1, and so on.
		route_pt++;

		if (route_pt >= way_points.Length)
			route_pt = 1;

		current_pt = route_pt;
		current_target = way_points [current_pt].position;
		is_moving = true;


		if (GameObject.FindGameObjectWithTag ("env") != null) 
		{
			GameObject.FindGameObjectWithTag ("env").SendMessage ("show_enemy");

			slow_speed = way_points [current_pt].GetComponent<speed_giver> ().interjection_point;
			// The speed comes from the waypoint unless increase_speed has fixed it at 10. The next
			// interjection point clears that override, sends show_enemy again and takes its own
			// speed.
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
		if (GameObject.FindGameObjectWithTag ("heli_wandering_pos") != null) {
			way_points = GameObject.FindGameObjectWithTag ("heli_wandering_pos").GetComponentsInChildren<Transform> ();
		} else {
			Debug.Log ("heli_wandering_pos Container Could not found");
		}

	}

}
