/*
 * Test scene harness that logs weapon stats from game_data at Start and draws buttons to open the
 * weapon menu or reload scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class test_weapon_selection : MonoBehaviour {
	public GameObject weapon_sel_menu ;

	void Start () {
		print ("Weapon no = " + game_data.Instance.get_ist_weapon_no ());
		print ("clip size = " + game_data.Instance.ist_clip_size);
		print ("damage = " + game_data.Instance.ist_damage);
		print ("zoom = " + game_data.Instance.zoom);
	}

	void OnGUI(){
		// All three buttons are hidden while weapon_selection.is_weapon_selection is true.
		if (weapon_selection.is_weapon_selection)
			return;
		if (GUI.Button (new Rect (0, 0, 100, 100), "select_weapon_selection")) {
			weapon_sel_menu.SetActive (true);
		}
		if (GUI.Button (new Rect (0, 150, 100, 100), "load_prev scene")) {
			SceneManager.LoadScene ("weapon_selection");
		}
		if (GUI.Button (new Rect (0, 250, 100, 100), "next scene")) {
			SceneManager.LoadScene ("test_weapon_selection");
		}
	}
}
