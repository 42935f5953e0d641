/*
 * The level's music (tag ingame_music): change_music plays another track; it stays muted while
 * music is muted.
 */
using UnityEngine;

public class ingame_music : MonoBehaviour {

	public AudioSource source;
	public AudioClip[] tracks;

	void Start () {
		change_music (0);
	}

	void Update () {
		source.mute = GameManager1.isMusicMute;
	}

	public void change_music (int track) {
		source.clip = tracks [track];
		source.mute = GameManager1.isMusicMute;
		source.Play ();
	}
}
