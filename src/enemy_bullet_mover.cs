/*
 * An enemy's bullet: it flies to its target and, when it reaches the player, hurts the player
 * through player_damage_controller.
 */
using UnityEngine;

public class enemy_bullet_mover : MonoBehaviour {

	[HideInInspector]
	public Vector3 target;
	public float speed = 150;
	public float damage = 5;
	public float hit_radius = 1.5f;
	public GameObject explosion;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (transform.position != target) {
			return;
		}
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null && Vector3.Distance (player.transform.position, target) <= hit_radius) {
			player.GetComponent<player_damage_controller> ().make_damage (damage);
		}
		if (explosion != null) {
			Instantiate (explosion, transform.position, Quaternion.identity);
		}
		Destroy (gameObject);
	}
}
