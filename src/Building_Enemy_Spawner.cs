/*
 * Spawns one enemy two seconds after start and, on level 1, shows a building tutorial just once
 * ever, tracked by the building_tut PlayerPrefs key.
 */
using UnityEngine;

public class Building_Enemy_Spawner : MonoBehaviour {
	 public GameObject pointer;
	 public GameObject enemy_Prefab;
	 public GameObject enemy_Spawning_Position;
	 public Transform[] enemy_destinaiton_positions;
	 public int building_Id;
           public bool can_Spawn;


	void Start () {
		if (!PlayerPrefs.HasKey("building_tut"))
			PlayerPrefs.SetInt ("building_tut",0);
		
                    can_Spawn = true;
		Invoke ("Spwan_Enemy",2);
	}
	public void Spwan_Enemy () {
                    if (can_Spawn)
                    {
                        GameObject enemy = Instantiate(enemy_Prefab, enemy_Spawning_Position.transform.position, Quaternion.identity);
                        // The enemy gets this building's GameObject through its my_Spawner
                        // message. can_Spawn then stays false, so later calls spawn nothing.
                        enemy.SendMessage("my_Spawner", this.gameObject);
                        can_Spawn = false;
                    }
		if (GameManager.level_no == 1)
		if (PlayerPrefs.GetInt("building_tut")==0) {

			// The flag is saved before the pointer and panel are shown, so the hint does not
			// reappear in later sessions.
			PlayerPrefs.SetInt ("building_tut",1);
			if (pointer)
			pointer.SetActive (true);
			GameObject.FindGameObjectWithTag("ingamegui").SendMessage("show_Building_Tut_Panel");

		}


	}
	

	void Update () {
	
	}
	
}
