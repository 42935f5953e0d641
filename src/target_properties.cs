/*
 * A firing position's kind for enemy_movement1: a blocker to crouch behind, or a pillar to leave
 * for one of its next destinations.
 */
using UnityEngine;

public class target_properties : MonoBehaviour {
	public bool is_blocker;
	public bool is_pillar;
	public Transform[] pillar_destinations;

	public Transform get_pillar_new_destination () {
		if (pillar_destinations.Length == 0) {
			return transform;
		}
		return pillar_destinations [Random.Range (0, pillar_destinations.Length)];
	}
}
