/*
 * A route waypoint's data for bird_movement_1 and bird_movement_Boat.
 */
using UnityEngine;

public class speed_giver : MonoBehaviour {
	public float speed = 10;
	public bool interjection_point;
	public bool can_alert;
	public bool can_fail_level;
}
