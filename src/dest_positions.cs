/*
 * The firing positions (tag dest_pos). Hands a free one to an enemy_movement1 soldier and frees
 * the one it leaves.
 */
using UnityEngine;

public class dest_positions : MonoBehaviour {

	public Transform[] dest_pos;
	bool[] taken;

	public void get_random_position_for_firing (enemy_movement1 move_script, int recieve) {
		if (taken == null) {
			taken = new bool[dest_pos.Length];
		}
		if (recieve >= 0 && recieve < taken.Length) {
			taken [recieve] = false;
		}
		int next = Random.Range (0, dest_pos.Length);
		for (int i = 0; i < dest_pos.Length && taken [next]; i++) {
			next = (next + 1) % dest_pos.Length;
		}
		taken [next] = true;
		move_script.set_next_firing_pos_for_firing (dest_pos [next], next);
	}
}
