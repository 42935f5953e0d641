/*
 * On every enable, it derives the number of open missions from the saved unlocked-level count and
 * shows either the locked or the unlocked marker for the first two missions.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {

	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;
	public static int levels_in_mission = 60;

	private int levels_unlocked = 1;

	void OnEnable(){

		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		// Integer division: 59 unlocked levels gives 0, so only mission 0 opens; 60 gives 1 and
		// opens both.
		int missions_unlocked = levels_unlocked / levels_in_mission;

		for (int i = 0; i < 2; i++) {
			if (i <= missions_unlocked) {
				mission_unlocked [i].SetActive (true);
				mission_locked [i].SetActive (false);
			} else {
				mission_unlocked [i].SetActive (false);
				mission_locked [i].SetActive (true);
			}
		}
		Camera.main.SendMessage ("Click");


	}
}
