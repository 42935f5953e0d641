/*
 * Spawns enemy waves, humvees and helicopters from per-level arrays indexed by
 * GameManager.level_no, with level 0 treated as 1. Awake computes the rocket allowance and adds
 * saved missiles from PlayerPrefs. Start caches start positions and random first spawn points.
 * Update cycles through three phases: wait until no enemy_soldier remains, send enable_next_wave,
 * then count the wave and release at most one heli and one humvee. Once the wave count reaches the
 * level's total, all remaining vehicles are spawned.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour {

	public GameObject enemy_soldier_prefab;
	/// <summary>
	/// With 0, a new wave starts only when no live soldier remains.
	/// </summary>
	int min_enemies = 0;
	array_start_pos start_positions_script;
	int counter = 0;
	bool can_gen_enemies = false;
	public int[] number_of_waves;
	int number_to_generate;
	int start_rand;
	int max_start_pos;
	[HideInInspector]
	public bool waves_completed = false;
	int current_wave;
	int max_waves;
	int level_no;
	/// <summary>
	/// The GUI receives only helis plus humvees, and saved missiles are added afterwards. Example:
	/// 2 helis, 3 humvees and 4 saved give a GUI total of 5 and max_rockets of 9.
	/// </summary>
	public static int max_rockets;
	public GameObject humvee_prefab;
	public int[] number_of_humvees;
	class_of_trans start_pos_script;
	int max_humvee_start_pos;
	int humvee_rand_pos;
	int humvee_generated;
	public int[] number_of_helis;
	class_of_trans heli_start_pos;
	int max_heli_start_pos;
	int ran_heli_start_pos;
	int heli_generated;
	public GameObject heli_prefab;
	public int[] max_number_of_waves;
	int max_of_wave;
	InGameGUI gui_script;

	// Use this for initialization
	void Awake () 
	{
		level_no = GameManager.level_no;
		if (level_no == 0)
		{
			level_no = 1;
		}
		// Both arrays need an entry for the level, or a default of 3 is used.
		if (level_no < number_of_helis.Length && level_no < number_of_humvees.Length)
		{	
			max_rockets = number_of_helis [level_no] + number_of_humvees [level_no];
		}
		else
		{
			max_rockets = 3;	//exp   //GEN
			Debug.Log ("problem is with the level number and array in enemy_spawner");
		}

		if (!PlayerPrefs.HasKey ("saved_missiles"))
		{
			PlayerPrefs.SetInt ("saved_missiles", 0);
		}

		if (GameObject.FindGameObjectWithTag ("ingamegui") != null)
		{
			gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
			gui_script.total_level_rockets = max_rockets;
		}
		else
		{
			Debug.Log ("enemy spawner::: issue in finding ingamegui script");
		}

		max_rockets = PlayerPrefs.GetInt ("saved_missiles", 0) + max_rockets;

	}

	void Start () {
		waves_completed = false;
		can_gen_enemies = false;
		start_positions_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
		max_start_pos = start_positions_script.array_enemy_pos.Length;
		max_waves = number_of_waves [level_no];
		current_wave = 0;
		start_pos_script = GameObject.FindGameObjectWithTag ("humvee_spawn_pos").GetComponent<class_of_trans> ();
		max_humvee_start_pos = start_pos_script.trasn.Length; 
		humvee_rand_pos = Random.Range (0, max_humvee_start_pos);

		heli_start_pos = GameObject.FindGameObjectWithTag ("heli_spawn_pos").GetComponent<class_of_trans> ();
		max_heli_start_pos = heli_start_pos.trasn.Length;
		ran_heli_start_pos = Random.Range (0, max_heli_start_pos);

		// Otherwise falls back to a random 10 to 14.
		if (level_no < max_number_of_waves.Length && level_no > 0)
		{
			max_of_wave = max_number_of_waves [level_no];
		}
		else
		{
			max_of_wave = Random.Range (10, 15);	//GEN
			Debug.Log ("maximum number of waves is not defined in aray");
		}
		number_to_generate = number_of_waves [level_no];
	}

	bool wave_active = false;
	void Update () 
	{
		if (!can_gen_enemies)
		{
			counter++;
			// counter is never reset, so after five frames the soldier count is checked every
			// frame until a wave starts.
			if (counter >= 5)		//												IMP
			{
				if (GameObject.FindGameObjectsWithTag ("enemy_soldier").Length <= min_enemies)
				{
					wave_active = true;

					start_rand = Random.Range (0, max_start_pos);
					start_rand = 0;		//											GEN
					can_gen_enemies = true;
				}
			}
		}
		else if (wave_active)
		{
			((start_positions_script).gameObject.transform.root).SendMessage ("enable_next_wave");
			wave_active = false;
			start_rand++;
			if (start_rand >= max_start_pos)
			{
				start_rand = 0;	//																		IMP
			}
		}
		else
		{
			can_gen_enemies = false;
			current_wave++;
			if (heli_generated < number_of_helis [level_no])
			{
				make_heli ();
				heli_generated++;
			}
			if (humvee_generated < number_of_humvees [level_no])
			{
				make_humvee ();
				humvee_generated++;
			}
			// On the final wave, every vehicle not yet released is spawned at once.
			if (current_wave >= max_waves)
			{
				//																				EXP
				while (humvee_generated < number_of_humvees [level_no])
				{
					make_humvee ();
					humvee_generated++;
				}
				while (heli_generated < number_of_helis [level_no])
				{
					make_heli ();
					heli_generated++;
				}
			}

		}
	}

	public void make_humvee ()
	{
		if (humvee_prefab != null)
		{
			Instantiate (humvee_prefab, start_pos_script.trasn [humvee_rand_pos].position, Quaternion.identity).SendMessage ("set_spawn_id", humvee_rand_pos);
			// Round-robin: with 3 points starting at 2, humvees use points 2, 0, 1 and so on.
			humvee_rand_pos++;
			if (humvee_rand_pos >= max_humvee_start_pos)
			{
				humvee_rand_pos = 0;
			}
		}
	}

	public void make_heli ()
	{
		if (heli_prefab != null)
		{
			Instantiate (heli_prefab, heli_start_pos.trasn [ran_heli_start_pos].position, Quaternion.identity).SendMessage("my_spawn_id", ran_heli_start_pos);
			ran_heli_start_pos++;
			if (ran_heli_start_pos >= max_heli_start_pos)
			{
				ran_heli_start_pos = 0;
			}
		}
	}

	public void invoke_humvees ()
	{
		humvee_rand_pos = Random.Range (0, max_humvee_start_pos);
		if (number_of_humvees [level_no] > 0)
		{
			for (int i = 1; i <= number_of_humvees [level_no] ; i++)
			{
				// The n-th humvee appears after n × 10 seconds.
				Invoke ("make_humvee", i * 10);
			}
		}
	}

	public void invoke_heli ()
	{
		for (int i = 1; i <= number_of_helis[level_no] ; i++)
		{
			// The n-th heli appears after n × 12 seconds, starting from the current spawn point.
			Invoke ("make_heli", i * 12);
		}
	}


}
