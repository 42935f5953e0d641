/*
 * The level's environment (tag env): the enemies' start positions, the player's start position
 * and the fog choice. Each enable_next_wave brings in the next of the level's waves from the
 * spawner, one soldier at each start position told its index; once every wave is spent and no
 * enemy is left, the level is won.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {

	public Transform[] array_enemy_pos;
	public bool should_not_fog;
	public Transform player_start_pos;
	int waves_sent;

	public void enable_next_wave () {
		enemy_spawner spawner = FindObjectOfType (typeof(enemy_spawner)) as enemy_spawner;
		int level = GameManager.level_no == 0 ? 1 : GameManager.level_no;
		if (waves_sent >= spawner.number_of_waves [level]) {
			spawner.waves_completed = true;
			CheckForWaves ();
			return;
		}
		waves_sent++;
		for (int i = 0; i < array_enemy_pos.Length; i++) {
			Instantiate (spawner.enemy_soldier_prefab, array_enemy_pos [i].position, array_enemy_pos [i].rotation).SendMessage ("my_spawn_id", i);
		}
	}

	public void show_enemy () {
		enable_next_wave ();
	}

	public void CheckForWaves () {
		enemy_spawner spawner = FindObjectOfType (typeof(enemy_spawner)) as enemy_spawner;
		if (!spawner.waves_completed || GameObject.FindGameObjectsWithTag ("enemy_soldier").Length > 0 || GameObject.FindGameObjectsWithTag ("Enemy").Length > 0) {
			return;
		}
		foreach (heli_controller heli in FindObjectsOfType (typeof(heli_controller)) as heli_controller[]) {
			if (heli.tag != "Untagged") {
				return;
			}
		}
		GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ().game_is_ended (true);
	}
}
