/*
 * Walks a wandering enemy around a looped list of waypoints and plays Animator reactions when it
 * is hit or alerted. Start requests the first waypoint after a short random delay. Update moves
 * toward it, plays an idle on arrival, and requests the next waypoint when the idle ends.
 * Reactions form a small state machine: a method sets Animator parameters and current_state_name,
 * Update waits for that state to begin and then to end, and check_end_state picks what follows.
 * Alert and hit paths finish by disabling this component and enabling enemy_attacking_1 with the
 * same spawn id.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_movement2 : MonoBehaviour {

	int mover_pos_number = -1;
	public float speed = 15;
	public Animator anim_controller;
	position_distributor normal_pos_distributor;
	Transform target_transform;
	bool is_normal_moving;
	/// <summary>
	/// Index 0 is idle, 1 is hit while walking, 2 is the first reaction and 3 is hit while idle.
	/// </summary>
	string[] states = new string[4] { "idle_state" , "hit_state", "first_reaction_state", "hit_state_2"}; 
	/// <summary>
	/// Set on entering the reaction state, so that state plays at most once.
	/// </summary>
	bool is_chukanna;
	bool is_hitted;
	bool waiting_end_state;
	string current_state_name = "";
	/// <summary>
	/// Holds until the Animator actually enters current_state_name. Without it, the end check would
	/// fire before the transition begins.
	/// </summary>
	bool wait_for_anim_start;
	array_class_of_trans wandering_class_trans;
	int counter;
	/// <summary>
	/// Starting at -1 makes the first request pick waypoint 0.
	/// </summary>
	int switcher = -1;		//GEN
	bool golden_bullet_start;
	/// <summary>
	/// request_for_next_pos indexes the waypoint table with this, so my_spawn_id must set it before
	/// the first request, at most 0.3 seconds after Start.
	/// </summary>
	int my_spawn_id_is = -1;

	void Awake ()
	{
	}


	// Use this for initialization
	void Start () {
		normal_pos_distributor = GameObject.FindGameObjectWithTag ("dest_wand").GetComponent<position_distributor> ();
		wandering_class_trans = GameObject.FindGameObjectWithTag ("dest_wand").GetComponent<array_class_of_trans> ();
		Invoke ("request_for_next_pos", Random.Range (0.01f, 0.3f));
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing advances during the golden-bullet effect. On the first frame after it ends, a
		// paused walk resumes.
		if (golden_effect_controller.is_golden_bullet)
		{
			return;
		}
		if (golden_bullet_start)
		{
			golden_bullet_start = false;
			start_movement ();

		}
		if (is_normal_moving)
		{
			//										POLISH
			transform.position = Vector3.MoveTowards (transform.position, target_transform.position, speed * Time.deltaTime);
			transform.LookAt (target_transform);
			//																		POLISH
			counter++;
			// Movement runs every frame, but the arrival check runs only every fifth frame.
			if (counter >= 5)
			{
				counter = 0;
				if (Vector3.Distance (transform.position, target_transform.position) <= 0.2f)
				{
					//										IMP
					is_normal_moving = false;
					//																IMP
					play_idle_anim ();
				}
			}
		}
		if (waiting_end_state)
		{
			if (wait_for_anim_start)
			{
				if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name))
				{
					wait_for_anim_start = false;
				}
			}
			else
			{
				///													POLISH
				check_end_state ();
			}
		}
	}


	//															POLISH
	public void check_end_state ()
	{
		// Runs once the watched state has begun, and fires on the first frame the Animator is in
		// any other state.
		if (!anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name))
		{
			waiting_end_state = false;
			if (current_state_name == states [0])
			{
				anim_controller.SetFloat ("mover_speed", 0.2f);
				request_for_next_pos ();
			}
			else if (current_state_name == states [1])
			{
				anim_controller.SetBool ("being_hit", false);
				// A later hit while walking just leaves the enemy stopped.
				if (!is_chukanna)
				{
					is_chukanna = true;
					anim_controller.SetBool ("being_react", true);
					// Range(0, 3) yields 0, 1 or 2, so the alternate reaction is picked about one
					// time in three.
					if (Random.Range (0, 3) == 1)
					{
						anim_controller.SetFloat ("rand_reaction", 1f);
					}
					else
					{
						anim_controller.SetFloat ("rand_reaction", 0f);
					}
					waiting_end_state = true;
					wait_for_anim_start = true;
					current_state_name = states [2];
				}
			}
			else if (current_state_name == states [2])
			{
				anim_controller.SetBool ("being_react", false);
				this.enabled = false;
				if (GetComponent<enemy_attacking_1> () != null)
				{
					GetComponent<enemy_attacking_1> ().enabled = true;
					GetComponent<enemy_attacking_1> ().my_spawn_id (my_spawn_id_is);
				}
			}
			else if (current_state_name == states [3])
			{
				anim_controller.SetFloat ("mover_speed", 0.2f);
				anim_controller.SetBool ("being_hit", false);
				this.enabled = false;
				if (GetComponent<enemy_attacking_1> () != null)
				{
					GetComponent<enemy_attacking_1> ().enabled = true;
					GetComponent<enemy_attacking_1> ().my_spawn_id (my_spawn_id_is);
				}
			}
		}
	}

	//																		POLISH
	public void play_idle_anim ()
	{
		anim_controller.SetFloat ("rand_idle", Random.Range (0, 3));
		// mover_speed 0.1 marks idling. hit_play_2 and start_action compare it with 0.11 to tell
		// idle from walking at 0.2.
		anim_controller.SetFloat ("mover_speed", 0.1f);
		waiting_end_state = true;
		wait_for_anim_start = true;
		current_state_name = states [0];
	}

	//																POLISH
	public void move_to_next_pos ()
	{
		anim_controller.SetFloat ("mover_speed", 0.2f);
		is_normal_moving = true;
	}

	//																G.E
	public void request_for_next_pos ()
	{
		//													EXP
		int last_index = wandering_class_trans.class_of_trans_array [my_spawn_id_is].trasn.Length;
		last_index--;
		// Example: with 3 waypoints, switcher goes -1, 0, 1, 2, 0 and so on.
		if (switcher == last_index)
		{
			switcher = 0;
		}
		else
		{
			switcher++;
		}
		next_pos_is (wandering_class_trans.class_of_trans_array [my_spawn_id_is].trasn [switcher], switcher);
	}

	public void next_pos_is (Transform target_transform_is, int next_pos_number)
	{
		target_transform = target_transform_is;
		anim_controller.SetFloat ("mover_speed", 0.2f);
		is_normal_moving = true;
	}


	//															GEN
	public void hit_play_2 ()
	{
		// Once set, start_action does nothing for the rest of this component's life.
		if (!is_hitted)
		{
			is_hitted = true;
		}
		if (is_normal_moving)
		{
			is_normal_moving = false;
			anim_controller.SetBool ("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [1];
		}
		else
		{
			// The idle-hit state plays only while the idle's 0.1 speed is set.
			if (anim_controller.GetFloat ("mover_speed") < 0.11f)
			{
				anim_controller.SetBool ("being_hit", true);
				waiting_end_state = true;
				wait_for_anim_start = true;
				current_state_name = states [3];
			}
		}
	}
	//																GEN t
	public void start_action ()
	{
		if (is_hitted)
		{
			return;
		}
		if (is_normal_moving)
		{
			is_normal_moving = false;
			if (!is_chukanna)
			{
				is_chukanna = true;
				anim_controller.SetBool ("being_react", true);
				if (Random.Range (0, 3) == 1)
				{
					anim_controller.SetFloat ("rand_reaction", 1f);
				}
				else
				{
					anim_controller.SetFloat ("rand_reaction", 0f);
				}
				waiting_end_state = true;
				wait_for_anim_start = true;
				current_state_name = states [2];
			}
		}
		else
		{
			// When alerted while idle, the reaction is skipped and control passes straight to
			// enemy_attacking_1 in the running pose.
			if (anim_controller.GetFloat ("mover_speed") < 0.11f)
			{
				///														POLISH
				anim_controller.SetFloat ("mover_speed", 0.2f);
				anim_controller.SetBool ("running", true);
				anim_controller.SetBool ("being_hit", false);
				this.enabled = false;
				if (GetComponent<enemy_attacking_1> () != null)
				{
					GetComponent<enemy_attacking_1> ().enabled = true;
					GetComponent<enemy_attacking_1> ().my_spawn_id (my_spawn_id_is);
				}
			}
		}
	}

	//																G.E
	public void stop_movement ()
	{
		// Remembers whether it was walking so Update can resume after the golden-bullet effect.
		golden_bullet_start = is_normal_moving;
		is_normal_moving = false;
	}

	public void start_movement ()
	{
		is_normal_moving = true;
	}

	//																				G.E
	public void release_position ()
	{

	}

	public void my_spawn_id (int id)
	{
		my_spawn_id_is = id;
	}
}
