/*
 * The level's sound effects (tag interactive_sound); nothing plays while sound is muted.
 */
using UnityEngine;

public class interactive_sound : MonoBehaviour {

	public AudioSource source;
	public AudioClip request_air_support;
	public AudioClip enemy_die;
	public AudioClip you_spotted;
	public AudioClip building_blast;
	public AudioClip barrel_shot;
	public AudioClip wood_hit;

	/// <summary>
	/// The mute flag is read on each call, so an effect asked for while sound is muted is dropped,
	/// not saved for later; PlayOneShot lets effects overlap on the one source without changing its
	/// clip.
	/// </summary>
	void play (AudioClip clip) {
		if (!GameManager1.isSoundMute) {
			source.PlayOneShot (clip);
		}
	}

	public void play_request_air_support () { play (request_air_support); }
	public void enemy_die_play () { play (enemy_die); }
	public void play_you_spotted () { play (you_spotted); }
	public void building_blast_sound () { play (building_blast); }
	public void barrel_shot_sound () { play (barrel_shot); }
	public void wood_hit_sound () { play (wood_hit); }
}
