/*
 * The Player's input part: the fire button's shoot_pressed fires the gun, and the messages the
 * Player gets for the gun (SwitchGun, hide_gun) go on to it.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour {

	Gun gun;

	void Start () {
		gun = GameObject.FindGameObjectWithTag ("gun").GetComponent<Gun> ();
	}

	public void shoot_pressed () {
		gun.fire ();
	}

	public void SwitchGun () {
		gun.SwitchGun ();
	}

	public void hide_gun () {
		gun.hide_gun ();
	}
}
