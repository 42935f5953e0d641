/*
 * Keeps the counts of stored consumables in PlayerPrefs, mirrors them in fields, and pushes them
 * to the InGameGUI on the object tagged ingamegui. Awake seeds any missing keys (one air strike,
 * one medic pack, one rocket, no shields) so that the reads in Start always find a value. Each use
 * decrements the field, writes it back and refreshes the GUI.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour {

	GameObject player;
	InGameGUI gui_script;

	int air_strike_count, medic_pack_count, shield_count,rocket_count;
	bool can_bombar;
	public GameObject jet;

	void Awake()
	{
		set_player_prefs ();

	}

	void Start () 
	{
		calculate_variable_values ();

		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();

		set_gui_values ();

		can_bombar = true;

		if (GameObject.FindGameObjectWithTag ("Player"))
		{
			player = GameObject.FindGameObjectWithTag ("Player");
		}
	}

	public void set_player_prefs()
	{
		if (!PlayerPrefs.HasKey ("air_strike_count"))
		{
			PlayerPrefs.SetInt ("air_strike_count", 1);
		}
		if (!PlayerPrefs.HasKey ("medic_pack_count"))
		{
			PlayerPrefs.SetInt ("medic_pack_count", 1);
		}
		if (!PlayerPrefs.HasKey ("shield_count"))
		{
			PlayerPrefs.SetInt ("shield_count", 0);
		}
		if (!PlayerPrefs.HasKey ("rocket_count"))
		{
			PlayerPrefs.SetInt ("rocket_count", 1);
		}

	}


	public void calculate_variable_values()
	{
		air_strike_count = PlayerPrefs.GetInt ("air_strike_count");
		medic_pack_count = PlayerPrefs.GetInt ("medic_pack_count");
		shield_count = PlayerPrefs.GetInt ("shield_count");
		rocket_count = PlayerPrefs.GetInt ("rocket_count");


		// During the call from Start, gui_script is still null, so Start refreshes the GUI itself
		// once it has found the script.
		if (gui_script != null) 
		{
			set_gui_values ();
		}

	}
	public void set_gui_values() 
	{
		gui_script.set_items_gui_values (air_strike_count, medic_pack_count, shield_count, rocket_count);

	}
	public void bombard_enemies()
	{
		if (air_strike_count > 0) 
		{
			// Without a Player, this falls back to the main camera, then to the origin. The jet
			// spawns 10 units along -x and 2 units below that point, and faces it.
			Vector3 pos = Vector3.zero;
			if (GameObject.FindGameObjectWithTag ("Player") != null) {
				pos = GameObject.FindGameObjectWithTag ("Player").transform.position;
			} else if (Camera.main != null)
			{
				pos = Camera.main.transform.position;
			}
			var jet_obj = Instantiate (jet, new Vector3 (pos.x - 10, pos.y - 2, pos.z), Quaternion.identity);
			jet_obj.transform.LookAt (pos);
			consume_air_strike ();

		}
	}
	public void consume_air_strike()
	{
		// The count never drops below zero, and the GUI refresh runs even when nothing was used.
		if (air_strike_count > 0) 
		{
			air_strike_count--;
			PlayerPrefs.SetInt ("air_strike_count", air_strike_count);
		}

		set_gui_values ();
	}

	public void use_medic_kit()
	{
		if (player != null) 
		{
			if(medic_pack_count > 0)
			{
				player.SendMessage ("use_medic_kit");
				medic_pack_count--;
				PlayerPrefs.SetInt ("medic_pack_count", medic_pack_count);
				set_gui_values ();
			}
		}

	}

	public void consume_rocket()
	{
		// Rockets are counted down only if a Player was found at Start; nothing is sent to the
		// player here.
		if (player != null) 
		{
			if (rocket_count > 0)
			{
				rocket_count--;
				PlayerPrefs.SetInt ("rocket_count", rocket_count);
				set_gui_values ();
			}
		}
	}

}
