/*
 * Flies the spawned air-strike object past the player and tells enemy soldiers to die. Start
 * places it 50 units before the player, and sets a target 150 units beyond, along a direction
 * taken from this object's own rotation. It then aims the object at the player, asks the object
 * tagged interactive_sound to play a request, and after 1.5 seconds lets Update move it at 120
 * units per second. The first moving frame starts the kill coroutine once. The object is destroyed
 * after 8 seconds, whether or not a player was found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class air_strike_movement : MonoBehaviour 
{

	Transform player_trans;
	Vector3 start_pos, final_pos;

	bool can_move, call_destruction;

	void Start () 
	{
		if(GameObject.FindGameObjectWithTag("Player"))
		{
			player_trans = GameObject.FindGameObjectWithTag ("Player").transform;
			start_pos = player_trans.position - transform.forward * 50;
			final_pos = player_trans.position + transform.forward * 150;
			transform.position = start_pos;

			transform.LookAt (player_trans.position);

			if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) 
			{
				GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_request_air_support");
			}
			Invoke ("make_runable", 1.5f);

			Destroy (this.gameObject, 8);
		}
		else
		{
			Debug.Log ("Player not found");
			Destroy (this.gameObject, 8);
		}


	}

	void Update () 
	{
		if (!can_move)
			return;
		if (player_trans != null) 
		{
			transform.position = Vector3.MoveTowards (transform.position, final_pos, 120 * Time.deltaTime);
			if (!call_destruction) 
			{
				call_destruction = true;
				StartCoroutine (destroy_all_enemies ());
			}
		}

	
	}

	public void make_runable()
	{
		can_move = true;
	}
	public IEnumerator destroy_all_enemies()
	{
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		
		if (soldiers.Length != 0)
		{
			foreach (var item in soldiers) 
			{
				if (item != null)
					item.SendMessage ("die_with_air_strike", SendMessageOptions.DontRequireReceiver);
				// One soldier is messaged every 0.1 seconds, so the deaths spread across the pass.
				yield return new WaitForSeconds (0.1f);
			}
		}
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (enemies.Length != 0) 
		{
			foreach (var item in enemies) 
			{
			}
		}

	}
}
