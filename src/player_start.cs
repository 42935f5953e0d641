/*
 * Holds an inspector-set array of mission start transforms.
 */
using UnityEngine;

public class player_start : MonoBehaviour {

	int level_no;

	array_start_pos start_positions_script;


	public Transform[] mission_start_transform;

}
