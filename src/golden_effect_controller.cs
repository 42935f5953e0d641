/*
 * Set while the golden bullet effect runs; enemies and routes wait. Nothing sets it yet.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour {
	public static bool is_golden_bullet;
}
