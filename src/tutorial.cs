/*
 * Set while a tutorial runs; the routes wait. Nothing sets it yet.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {
	public static bool is_tut_running;
}
