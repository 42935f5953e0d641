/*
 * The Damage a projectile tagged Bullet carries. C# lets a member share its class's name only
 * through a base class, so Damage takes it from here.
 */
using UnityEngine;

public class damage_value : MonoBehaviour {
	public int Damage = 50;
}
