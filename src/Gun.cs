/*
 * The player's gun (tag gun). Each shot flies a player_bullet_mover to what the screen centre aims
 * at, with game_data's damage, a clip of game_data's size and a reload when it is empty. SwitchGun
 * turns to the rocket launcher, whose rockets are counted through InGameGUI. The zoom slider's
 * value (0 to 100) narrows the view down to game_data's zoom.
 */
using UnityEngine;

public class Gun : MonoBehaviour {

	public static int head_shot_count;

	public GameObject bullet_prefab;
	public GameObject rocket_prefab;
	public Transform fire_pos;
	public GameObject gun_model;
	public GameObject rocket_launcher;
	public float fire_rate = 0.2f;
	public float reload_time = 1.5f;

	bool is_rocket;
	int bullets_left;
	float next_fire_time;
	float normal_fov;
	Camera cam;
	InGameGUI gui_script;

	void Awake () {
		head_shot_count = 0;
	}

	void Start () {
		cam = Camera.main;
		normal_fov = cam.fieldOfView;
		bullets_left = game_data.Instance.ist_clip_size;
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		gui_script.rocket_remaining = enemy_spawner.max_rockets;
		gui_script.update_rocket_value (gui_script.rocket_remaining);
	}

	public void fire () {
		if (game_data.is_game_end || Time.time < next_fire_time) {
			return;
		}
		if (is_rocket && gui_script.rocket_remaining <= 0) {
			gui_script.rocket_finished ();
			return;
		}
		Ray ray = cam.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		Vector3 target = ray.GetPoint (300);
		GameObject target_object = null;
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) {
			target = hit.point;
			target_object = hit.collider.gameObject;
		}
		player_bullet_mover bullet = Instantiate (is_rocket ? rocket_prefab : bullet_prefab, fire_pos.position, Quaternion.identity).GetComponent<player_bullet_mover> ();
		bullet.target = target;
		bullet.target_object = target_object;
		bullet.damage_is = game_data.Instance.ist_damage;
		if (is_rocket) {
			next_fire_time = Time.time + reload_time;
			gui_script.rocket_remaining--;
			gui_script.rocket_used ();
			gui_script.update_rocket_value (gui_script.rocket_remaining);
			if (gui_script.rocket_remaining <= 0) {
				gui_script.rocket_finished ();
			}
			return;
		}
		if (target_object != null && target_object.name == "head" && !target_object.transform.parent.CompareTag ("dead_soldier")) {
			head_shot_count++;
		}
		next_fire_time = Time.time + fire_rate;
		bullets_left--;
		if (bullets_left <= 0) {
			bullets_left = game_data.Instance.ist_clip_size;
			next_fire_time = Time.time + reload_time;
		}
	}

	public void fov_radial_slider_value (float value) {
		float zoom_times = game_data.Instance.zoom * 10;
		cam.fieldOfView = normal_fov / Mathf.Lerp (1, zoom_times, value / 100);
	}

	public void SwitchGun () {
		is_rocket = !is_rocket;
		gun_model.SetActive (!is_rocket);
		rocket_launcher.SetActive (is_rocket);
	}

	public void hide_gun () {
		gun_model.SetActive (false);
		rocket_launcher.SetActive (false);
	}
}
