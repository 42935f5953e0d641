/*
 * Plays a slow-motion lead-in before an enemy kills the player. It shows the fade object, turns
 * the player toward the enemy, disables look input and sets time scale to 0.2. A coroutine waits
 * until the fade's incrementStep reaches 1, then messages the enemy root to start killing and
 * tells the player to hide the gun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemy_effect_controller : MonoBehaviour {

	public GameObject fade_in_object;
	GameObject player_obj;
	MouseLook touch_script;
	curve_fadeout_image fade_inout_script;

	Animation enemy_anim;

	// Use this for initialization
	void Start () {
		player_obj = GameObject.FindGameObjectWithTag ("Player");
		touch_script = player_obj.GetComponent<MouseLook> ();
		fade_inout_script = fade_in_object.GetComponent<curve_fadeout_image> ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void start_the_effect (Animation anim_received)
	{
		enemy_anim = anim_received;
		fade_in_object.SetActive (true);
		player_obj.transform.LookAt (enemy_anim.transform.position);
		touch_script.enabled = false;
		Time.timeScale = 0.2f;
		StartCoroutine (Wait_for_effect_disable ());
	}

	IEnumerator Wait_for_effect_disable ()
	{
		while (fade_inout_script.incrementStep < 1)
		{
			yield return null; 
		}
		enemy_anim.transform.root.gameObject.SendMessage ("start_killing_player");
		player_obj.SendMessage("hide_gun");
	}
			
}
