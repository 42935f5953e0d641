/*
 * Remembers which spawner produced this object. When spawn_New_Enemy is called, it sets can_Spawn
 * on that spawner's Building_Enemy_Spawner and asks it to spawn again.
 */
using UnityEngine;

public class My_Spawner_Is : MonoBehaviour {

	[HideInInspector]
	public GameObject my_Spawner_Gameobject_Is;
	// Use this for initialization
	void Start () {
	
	}
	
	public void my_Spawner (GameObject spawner) {
	
		my_Spawner_Gameobject_Is = spawner;
	
		
		
	}

	public void spawn_New_Enemy() {

		// Unity's null check is also false for a destroyed spawner, so nothing happens then.
		if (my_Spawner_Gameobject_Is) {

			if (my_Spawner_Gameobject_Is.GetComponent<Building_Enemy_Spawner> () != null) {

				my_Spawner_Gameobject_Is.GetComponent<Building_Enemy_Spawner> ().can_Spawn = true;

				my_Spawner_Gameobject_Is.GetComponent<Building_Enemy_Spawner> ().Spwan_Enemy ();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
