/*
 * Keeps health for an Animator-driven enemy and coordinates its death with whichever movement
 * components share its object. damage_is is the single damage path, and the die_with_* methods
 * route through it with 1000 damage. A hit the enemy survives is passed as a reaction to
 * enemy_movement2 or enemy_attacking_1 if that component is active. On death, died_actions
 * releases positions, disables those components, sets the Animator's died flag, retags the object
 * and updates the kill count and GUI. It then schedules Spawn_Building_Enemy after 2 seconds and
 * destruction after 5.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_damage : MonoBehaviour {

	int health_value = 100;
	bool state_is;
	[HideInInspector]
	public bool is_dead;
	NavMeshAgent navmesh;
	int spwn_id_is;

	[HideInInspector]
	public int[] parts;

	public float ragdoll_force_value = 20;

	public GameObject blood_prefab;
	public GameObject explosion_prefeb;
	public GameObject health_dis_contrl;
	public GameObject barrel_explosion;
	public GameObject smoke_explosion;
	public Animator animator;

	[HideInInspector]
	public Ray ray;
	[HideInInspector]
	public int text_no;

	// Use this for initialization
	void Start () {
		animator = GetComponentInChildren<Animator> ();
		navmesh = GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void damage_is (float damage_done)
	{
		if (!is_dead)
		{
			health_value -= (int)damage_done;
			Instantiate (blood_prefab, transform.position, Quaternion.identity);
			health_dis_contrl.SendMessage ("change_health", health_value);

			if (health_value <= 0)
			{
				is_dead = true;
				if (GameObject.FindGameObjectWithTag ("interactive_sound") != null)
				{
					GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("enemy_die_play");
				}
				// Hides the enemy's arrow through its child Arrow_disable component.
				GetComponentInChildren<Arrow_disable> ().SendMessage ("disable_arrow");
				died_actions ();
			}
			else
			{
				// enemy_movement2 disables itself and enables enemy_attacking_1 after its
				// reactions, so usually only one of the two responds.
				if (GetComponent<enemy_movement2> () != null && GetComponent<enemy_movement2> ().isActiveAndEnabled)
				{
					GetComponent<enemy_movement2> ().hit_play_2 ();
				}
				if (GetComponent<enemy_attacking_1> () != null && GetComponent<enemy_attacking_1> ().isActiveAndEnabled)
				{
					GetComponent<enemy_attacking_1> ().play_hit_2 ();
				}
			}		
		}
	}
	public void died_actions ()
	{
		// Positions are released before the components are disabled, because the
		// isActiveAndEnabled checks would fail afterwards.
		if (GetComponent<enemy_movement2> () != null && GetComponent<enemy_movement2> ().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2> ().release_position ();
		}
		if (GetComponent<enemy_attacking_1> () != null && GetComponent<enemy_attacking_1> ().isActiveAndEnabled)
		{
			GetComponent<enemy_attacking_1> ().release_position ();
		}
		if (GetComponent<enemy_movement2> () != null && GetComponent<enemy_movement2> ().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2> ().enabled = false;
		}
		if (GetComponent<enemy_attacking_1> () != null && GetComponent<enemy_attacking_1> ().isActiveAndEnabled)
		{
			GetComponent<enemy_attacking_1> ().enabled = false;
		}

		animator.SetBool ("died", true);
		this.gameObject.tag = "dead_soldier";
		GameManager.soldier_killed++;
		GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ().update_soldier_killed ();
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null)
		{
			GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_you_spotted");
		}

		// The replacement spawn runs 2 seconds after death, before the 5-second destroy in
		// destroy_me.
		Invoke ("Spawn_Building_Enemy", 2);
		destroy_me ();
	}

	public void Spawn_Building_Enemy ()
	{
		if (GetComponent<My_Spawner_Is> () != null)
		{
			GetComponent<My_Spawner_Is> ().spawn_New_Enemy ();
		}
	}


	public void destroy_me ()
	{
		Destroy (this.gameObject, 5f);
	}

	public void die_with_barrel_explosion ()
	{
		// 1000 exceeds full health, so a live enemy dies in one call. The barrel explosion is
		// spawned whether or not it was alive.
		damage_is (1000);
		Instantiate (barrel_explosion, transform.position, Quaternion.identity);
	}

	public void die_with_building ()
	{
		damage_is (1000);
	}

	public void die_with_air_strike ()
	{
		damage_is (1000);
		Instantiate (explosion_prefeb, transform.position, Quaternion.identity);
	}

	/// <summary>
	/// enemy_movement1 is started whenever present, but the other two only when active.
	/// </summary>
	public void start_shooting ()
	{
		if (GetComponent<enemy_movement1> () != null)
		{
			GetComponent<enemy_movement1> ().start_firing ();
			animator.SetBool ("scared_run", true);
		}
		if (GetComponent<enemy_movement2> () != null && GetComponent<enemy_movement2> ().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2> ().start_action ();
		}
		if (GetComponent<enemy_movement_tower> () != null && GetComponent<enemy_movement_tower> ().isActiveAndEnabled)
		{
			GetComponent<enemy_movement_tower> ().start_action ();
		}
	}

	public void my_spawn_id ()
	{
	}

	//called from golden hit

	public void golden_shot_stop_navmesh_agent ()
	{
		if (GetComponent<enemy_movement2> () != null && GetComponent<enemy_movement2> ().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2> ().stop_movement ();
		}
		if (GetComponent<enemy_attacking_1> () != null && GetComponent<enemy_attacking_1> ().isActiveAndEnabled)
		{
			GetComponent<enemy_attacking_1> ().stop_movement ();
		}
	}
}
