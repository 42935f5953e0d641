/*
 * The weapon selection panel: shows the total coins, stores the equipped weapon for game_data and
 * its play button loads the level scene through the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {

	public static bool is_weapon_selection;

	public Text total_coins_text;
	public GameObject loading_panel;
	public string level_scene = "level";

	void OnEnable () {
		is_weapon_selection = true;
		show_total_coins ();
	}

	void OnDisable () {
		is_weapon_selection = false;
	}

	public void show_total_coins () {
		total_coins_text.text = PlayerPrefs.GetInt ("total_coins").ToString ();
	}

	public void equip_weapon (int weapon_no) {
		PlayerPrefs.SetInt ("equipped_weapon", weapon_no);
		Camera.main.SendMessage ("Click");
	}

	public void play_pressed () {
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", level_scene);
		Camera.main.SendMessage ("Click");
	}
}
