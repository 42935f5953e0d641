/*
 * The tower soldier's waiting part: start_action wakes its enemy_attacking_tower.
 */
using UnityEngine;

public class enemy_movement_tower : MonoBehaviour {

	public void start_action () {
		GetComponent<enemy_attacking_tower> ().enabled = true;
		this.enabled = false;
	}
}
