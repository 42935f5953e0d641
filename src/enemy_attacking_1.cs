/*
 * A soldier on foot once enemy_movement2 hands over: it takes a free attacking position from the
 * position_distributor, runs there and fires at the player until it dies.
 */
using UnityEngine;

/// <summary>
/// Works in three stages: it waits until the distributor answers through next_pos_is, runs to that
/// position with the running animation, then stays there facing the player and fires every
/// fire_rate seconds; stop_movement or a golden bullet freezes all of it.
/// </summary>
public class enemy_attacking_1 : MonoBehaviour {

	public Animator anim_controller;
	public GameObject bullet_prefab;
	public Transform bullet_fire_pos;
	public float speed = 8;
	public float fire_rate = 1.5f;

	position_distributor distributor;
	Transform player;
	Transform target_transform;
	/// <summary>
	/// Stays -1 until a position is given, and this value is what OnEnable and release_position
	/// hand back to the distributor.
	/// </summary>
	int pos_no = -1;
	int my_spawn_id_is = -1;
	bool is_running;
	bool is_stopped;
	float next_fire_time;

	/// <summary>
	/// Each enable asks the distributor for a position again and passes the current pos_no.
	/// </summary>
	void OnEnable () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		distributor = GameObject.FindGameObjectWithTag ("dest_wand").GetComponent<position_distributor> ();
		distributor.get_random_attacking_pos_2 (this, pos_no);
	}

	void Update () {
		if (golden_effect_controller.is_golden_bullet || is_stopped || target_transform == null) {
			return;
		}
		if (is_running) {
			transform.position = Vector3.MoveTowards (transform.position, target_transform.position, speed * Time.deltaTime);
			transform.LookAt (target_transform);
			// Arrival counts within 0.2 units, and it ends the running animation.
			if (Vector3.Distance (transform.position, target_transform.position) <= 0.2f) {
				is_running = false;
				anim_controller.SetBool ("running", false);
			}
			return;
		}
		transform.LookAt (player);
		// next_fire_time starts at 0, so the first shot comes on the first frame after arriving;
		// with fire_rate 1.5 the next shot comes 1.5 seconds later.
		if (Time.time >= next_fire_time) {
			next_fire_time = Time.time + fire_rate;
			enemy_bullet_mover bullet = Instantiate (bullet_prefab, bullet_fire_pos.position, Quaternion.identity).GetComponent<enemy_bullet_mover> ();
			bullet.target = player.position;
		}
	}

	public void my_spawn_id (int id) {
		my_spawn_id_is = id;
	}

	public void next_pos_is (Transform target_transform_is, int next_pos_number) {
		target_transform = target_transform_is;
		pos_no = next_pos_number;
		is_running = true;
		anim_controller.SetBool ("running", true);
	}

	public void play_hit_2 () {
		anim_controller.SetBool ("being_hit", true);
	}

	public void stop_movement () {
		is_stopped = true;
	}

	public void release_position () {
		distributor.release_attacking_pos (pos_no);
	}
}
