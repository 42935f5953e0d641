/*
 * The camera's sound part in the menu and the level: the click sound unless sound is muted, and
 * the music kept muted while music is muted. The mute flags load from the Music and Sound keys.
 */
using UnityEngine;

public class GameManager1 : MonoBehaviour {

	public static bool make_weapon_selection;
	public static bool isMusicMute;
	public static bool isSoundMute;

	public AudioSource music;
	public AudioSource click_sound;

	void Awake () {
		isMusicMute = PlayerPrefs.GetString ("Music") == "yes";
		isSoundMute = PlayerPrefs.GetString ("Sound") == "yes";
	}

	void Start () {
		if (music != null) {
			music.Play ();
		}
	}

	void Update () {
		if (music != null) {
			music.mute = isMusicMute;
		}
	}

	public void Click () {
		if (!isSoundMute && click_sound != null) {
			click_sound.Play ();
		}
	}

	public void play_click_sound () {
		Click ();
	}
}
