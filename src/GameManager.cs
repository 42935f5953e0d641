/*
 * Sits on the ingamegui object beside InGameGUI and keeps the level's counters. They start at 0
 * in each level; a dead player or a failing route waypoint ends the level failed.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int level_no;
	public static int soldier_killed;
	public static int humvee_destroyed;
	public static int heli_destroyed;

	void Awake () {
		soldier_killed = 0;
		humvee_destroyed = 0;
		heli_destroyed = 0;
	}

	public void player_dead () {
		GetComponent<InGameGUI> ().game_is_ended (false);
	}

	public void game_lost_called () {
		GetComponent<InGameGUI> ().game_is_ended (false);
	}

	public void coins_increased () {
		foreach (show_values item in FindObjectsOfType (typeof(show_values)) as show_values[]) {
			item.show ();
		}
	}
}
