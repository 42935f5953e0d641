/*
 * A projectile tagged Bullet, read by enemy_controller; Active is its answer when it has killed a
 * soldier.
 */
using UnityEngine;

public class Damage : damage_value {

	public void Active () {
		Destroy (gameObject);
	}
}
