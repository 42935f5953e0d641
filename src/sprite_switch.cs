/*
 * Shows whether music or sound (chosen by is_music) is on. A stored "yes" (muted) gives image_2
 * with the label "NO", and "no" gives image_1 with "YES". Start sets the first look, and
 * main_menu_1 sends sprite_swap or sprite_swap2 after writing the new preference.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class sprite_switch : MonoBehaviour {

	public Sprite image_1;
	public Sprite image_2;
	public bool is_music;
	Image image_com;
	SpriteRenderer spriteRenderer;
	Text text;

	// Use this for initialization
	void Start () {
		
		image_com = gameObject.GetComponent<Image> ();
		text = gameObject.GetComponentInChildren<Text> ();

		// If the preference was never written, no branch matches and the sprite and text keep
		// their inspector values.
		if (PlayerPrefs.GetString ("Music") == "yes" && is_music) {
			image_com.sprite = image_2;
			text.text = "NO";
		} else if (PlayerPrefs.GetString ("Music") == "no" && is_music) {
			image_com.sprite = image_1;
			text.text = "YES";
		}


		if (PlayerPrefs.GetString ("Sound") == "yes" && !is_music) {
			image_com.sprite = image_2;
			text.text = "NO";
		} else if (PlayerPrefs.GetString ("Sound") == "no" && !is_music) {
			image_com.sprite = image_1;
			text.text = "YES";
		}
	}


	/// <summary>
	/// Reads "Music" whatever is_music says, so only the music button should receive this message;
	/// sprite_swap2 does the same for "Sound".
	/// </summary>
	public void sprite_swap()
	{
			if (PlayerPrefs.GetString ("Music") == "yes") {
				image_com.sprite = image_2;
			text.text = "NO";
			} else {
				image_com.sprite = image_1;
			text.text = "YES";
			}
		
	}

	public void sprite_swap2(){

		if (PlayerPrefs.GetString ("Sound") == "yes") {
			image_com.sprite = image_2;
			text.text = "NO";
		} else {
			image_com.sprite = image_1;
			text.text = "YES";
		}

	}
}
