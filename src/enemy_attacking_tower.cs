/*
 * The tower soldier once enabled: it aims at the player for aim_time seconds and fires the
 * killing shot, which the enemy_effect_controller shows before this soldier kills the player.
 */
using UnityEngine;

public class enemy_attacking_tower : MonoBehaviour {

	public float aim_time = 2;
	public Animation anim;
	GameObject player;
	enemy_damage damage_script;
	float fire_time;
	bool fired;

	void OnEnable () {
		player = GameObject.FindGameObjectWithTag ("Player");
		damage_script = GetComponent<enemy_damage> ();
		fire_time = Time.time + aim_time;
	}

	void Update () {
		if (fired || golden_effect_controller.is_golden_bullet || (damage_script != null && damage_script.is_dead)) {
			return;
		}
		transform.LookAt (player.transform.position);
		if (Time.time >= fire_time) {
			fired = true;
			(FindObjectOfType (typeof(enemy_effect_controller)) as enemy_effect_controller).start_the_effect (anim);
		}
	}

	public void start_killing_player () {
		player.GetComponent<player_damage_controller> ().kill_the_player ();
	}
}
