/*
 * Drives one enemy soldier that uses legacy Animation clips, faces the player, fires projectiles
 * and tracks its own health until it dies. Start finds the player, the main camera, the
 * destination list and the GUI by tag. Update then either moves a paratrooper down or keeps the
 * soldier facing the player, and it spawns a projectile each time the firing clip restarts.
 * Trigger hits and the damage methods all lower health_value and push the new value to the health
 * display. At zero or below they set is_dead and call died_actions. is_soldier_dead keeps that
 * death path from running twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class enemy_controller : MonoBehaviour {
	
	/// <summary>
	/// Starts at 100. A hit from a bullet without a Damage component takes 50, so two such hits
	/// kill. damage() removes 200 and die_with_air_strike removes 1000, so either kills from full
	/// health in one call.
	/// </summary>
	int health_value = 100;
	GameObject 	player;
	Vector3 	player_pos;
	public Transform cam_transform;
	dest_positions	dest_script;
	NavMeshAgent 	agent;
	[HideInInspector]
	public int		my_pos_id = -1;
	/// <summary>
	/// While true, a paratrooper keeps descending. Once false, Update turns the soldier toward the
	/// player every frame.
	/// </summary>
	bool			is_running;
	/// <summary>
	/// Clip names are looked up by fixed index. Start plays 7, 5 is the firing clip whose restarts
	/// spawn projectiles, and 4 and 6 play on death.
	/// </summary>
	public string[]		animations;
	public	 Animation	anim;
	string 				current_animation;
	/// <summary>
	/// Makes Update return early. A dead paratrooper first has its parachute hidden and gravity
	/// enabled.
	/// </summary>
	bool				is_dead;
	public GameObject 	bullet_prefab;
	public Transform	bullet_fire_pos;
	public GameObject 	blood_prefab;
	public Transform	blood_ins_pos;
	public GameObject	air_strike_explosion;
	public GameObject 	arrow_ptr;
	public GameObject	health_dis_contrl;
	[Header ("For Paratrooper Only")]
	[Header ("*************")]
	public bool is_paratrooper;
	/// <summary>
	/// Landing spot for a paratrooper. Awake sets it 0.3 units below the placed position before
	/// lifting the body 50 units.
	/// </summary>
	Vector3	target_point;
	int counter ;
	/// <summary>
	/// Set only in died_actions. The damage methods check it so the kill count and Destroy are not
	/// repeated.
	/// </summary>
	bool is_soldier_dead = false;
	public GameObject parachute_obj;
	Rigidbody	gameobject_rigid;
	/// <summary>
	/// Counts projectiles fired. Every fifth one aims at the stored player position instead of near
	/// the camera.
	/// </summary>
	int bullet_count = 0;

	void Awake ()
	{
		// Awake runs before Start, so the landing point comes from the placed position before the
		// lift. Start leaves it unchanged for paratroopers.
		if (is_paratrooper) {
			target_point = new Vector3 (transform.position.x, transform.position.y - 0.3f, transform.position.z);
			transform.position = new Vector3 (transform.position.x, transform.position.y + 50f, transform.position.z);
		}

	}

	InGameGUI gui_script;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		// Sampled once. LookAt and the every-fifth aimed shot use this stored value, not the
		// player's live position.
		player_pos = player.transform.position;
		cam_transform = Camera.main.transform;
		dest_script = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
		// Example: with 4 destinations, -1 or 5 becomes a random index from 0 to 3, because the
		// integer Random.Range excludes its max.
		if (my_pos_id == -1 || my_pos_id > dest_script.dest_pos.Length)
		{
			my_pos_id = Random.Range (0, dest_script.dest_pos.Length);
		}
		is_running = true;
		if (!is_paratrooper)
		{
			target_point = Vector3.zero;
		}
		// Recorded as current_animation so Update replays it whenever it stops.
		anim.CrossFade (animations[7], 0.01f);
		current_animation = animations [7];
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		if (GameManager.level_no <= 9 && arrow_ptr != null)
		{
			arrow_ptr.SetActive (true);
		}
		transform.rotation = Quaternion.Euler (new Vector3 (0, Random.Range(0,360) , 0 ));
		gameobject_rigid = GetComponent<Rigidbody> ();
	}

	// Update is called once per frame


	void Update () {
		if (is_dead || gui_script.Mode != 0)
		{
			//										POLISH
			if (is_paratrooper && is_dead)
			{
				if (parachute_obj != null && parachute_obj.activeSelf)
				parachute_obj.SetActive (false);
				// Testing useGravity makes the switch to physics happen once instead of every
				// frame.
				if (!gameobject_rigid.useGravity)
				{
					gameobject_rigid.isKinematic = false;
					gameobject_rigid.useGravity = true;
				}
			}
			return;
		}

		//										POLISH
		if (is_running)
		{
			counter++;
			// Descent steps only on every fifth frame, moving one frame's worth (45 × deltaTime).
			// The effective speed is therefore about 9 units per second, and the 50-unit drop
			// takes a little over five seconds.
			if (counter >= 5)
			{
				counter = 0;
				if (is_paratrooper)
				{
					transform.position = Vector3.MoveTowards (transform.position, target_point, 45 * Time.deltaTime);

					float dis = Vector3.Distance (target_point, transform.position);

					transform.LookAt (player_pos);

					// Within 0.2 units of the landing spot the parachute is hidden, and shooting
					// starts once the coroutine's half-second delay clears is_running.
					if (dis <= 0.2f)
					{
						StartCoroutine ("start_shooting_paraTrooper");
						if (parachute_obj != null)
						parachute_obj.SetActive (false);
					}
				}
			}
		}
		else
		{
			transform.LookAt (player_pos);
		}

		// Clips are replayed whenever they stop, so each pass of the firing clip counts as one
		// shot.
		if (!anim.IsPlaying (current_animation))
		{
			//										IMP
			anim.CrossFade (current_animation, 0.01f);
			if (current_animation == animations [5])
			{
				// No enemy shots are spawned while the golden-bullet effect is active.
				if (!golden_effect_controller.is_golden_bullet)
				{
					enemy_bullet_mover ebm = Instantiate (bullet_prefab, bullet_fire_pos.position, Quaternion.identity).GetComponent<enemy_bullet_mover> ();
					// The x offset is an integer from -2 to 1 and the y offset is from -1.5 to
					// 0.5. z stays at the camera's.
					ebm.target =  new Vector3 (cam_transform.position.x + Random.Range (-2, 2), cam_transform.position.y + Random.Range (-1.5f, 0.5f), cam_transform.position.z);
					bullet_count++;
					// Example: shots 5, 10 and 15 go straight at player_pos.
					if (bullet_count % 5 == 0)
					{
						ebm.target = player_pos;
					}
				}
			}
		}

	}

	//										IMP
	IEnumerator start_shooting_paraTrooper()
	{
		yield return new WaitForSeconds (0.5f);
		is_running = false;
		current_animation = animations [5];
	}

	/// <summary>
	/// Switches a ground soldier from running to firing. Paratroopers ignore it and fire only after
	/// landing.
	/// </summary>
	public void start_shooting ()
	{
		if (is_paratrooper)
		{
			return;
		}
		is_running = false;
		current_animation = animations [5];
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Bullet"))
		{
			//										IMP
			Damage bullet_damage = other.gameObject.GetComponent<Damage> ();
			if (bullet_damage != null)
			{
				// Health drops by the bullet's Damage value.
				health_value -= bullet_damage.Damage;
				health_dis_contrl.SendMessage ("change_health", health_value);
				// A hit over 80 also sends explode to every other soldier still tagged
				// enemy_soldier. Only those within 15 units are affected.
				if (bullet_damage.Damage >80)
				{
					GameObject[] s_soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
					if (s_soldiers.Length > 0)
					{
						foreach (GameObject _game_obj in s_soldiers)
						{
							if (_game_obj != null && _game_obj != this.gameObject)
							{
								_game_obj.SendMessage ("explode", transform.position);
							}
						}
					}
				}
			}
			else
			{
				//										GEN			
				health_value -= 50;
				health_dis_contrl.SendMessage ("change_health", health_value);
			}
			Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			// Extra hits can push health below zero, but the death branch runs once because
			// died_actions sets is_soldier_dead.
			if (health_value <= 0 && !is_soldier_dead)
			{
				is_dead = true;
				//									POLISH					
				anim.Stop ();
				anim.CrossFade (animations [4], 0.1f);
				current_animation = animations [4];
				died_actions ();
				// Tells the hitting bullet object to run its Active handler once the kill happens.
				other.gameObject.SendMessage ("Active");
			}
		}
	}

	//IMP
	//called from golden hit
	public void damage ()
	{
		if (!is_soldier_dead)
		{
			health_value -= 200;
			print ("damage is called " + health_value);
			health_dis_contrl.SendMessage ("change_health", health_value);
			Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			if (health_value <= 0)
			{
				is_dead = true;
				//									POLISH					
				anim.CrossFade (animations [4], 0.01f);
				current_animation = animations [4];
				died_actions ();
			}
		}
	}

	public void damage_is (float damage_done)
	{
		if (!is_soldier_dead)
		{
			health_value -= (int)damage_done;
			health_dis_contrl.SendMessage ("change_health", health_value);
			Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			if (health_value <= 0)
			{
				is_dead = true;
				//									POLISH					
				anim.CrossFade (animations [4], 0.01f);
				current_animation = animations [4];
				died_actions ();
			}
		}
	}

	public void explode (Vector3 point)
	{
		// Only soldiers within 15 units of the blast point are hurt. They lose 100 health, which
		// kills from full, and physics is enabled so the body can fall.
		if (!is_soldier_dead && Vector3.Distance (transform.position, point) <= 15)
		{
			GetComponent<Rigidbody> ().isKinematic = false;
			GetComponent<Rigidbody> ().useGravity = true;

			health_value -= 100;
			health_dis_contrl.SendMessage ("change_health", health_value);
			Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			if (health_value <= 0)
			{
				is_dead = true;

				//										POLISH
				anim.GetComponent<Animation> () [animations [6]].speed = 0.8f;

				//Getting R.I.P					IMP
				anim.CrossFade (animations [6], 0.01f);
				current_animation = animations [6];
				died_actions ();

			}
		}
	}

	//IMP						G.E
	public void die_with_air_strike ()
	{
		if (!is_soldier_dead)
		{
			health_value -= 1000;
			health_dis_contrl.SendMessage ("change_health", health_value);
			Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			if (health_value <= 0)
			{
				is_dead = true;
				//Getting R.I.P					IMP
				anim.CrossFade (animations [4], 0.01f);
				current_animation = animations [4];
				if (air_strike_explosion != null)
				{
					Instantiate (air_strike_explosion, transform.position, Quaternion.identity);
				}
				died_actions ();
			}
		}
	}
		
	//IMP						GEN
	public void died_actions ()
	{
		// Retagging drops the body from enemy_soldier searches, which the spawner's next-wave
		// check and explode broadcasts rely on. It also raises the global kill total, refreshes
		// the GUI and destroys the object after 4 seconds.
		is_soldier_dead = true;
		this.gameObject.tag = "dead_soldier";
		GameManager.soldier_killed++;
		GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ().update_soldier_killed ();
		Destroy (this.gameObject, 4);
	}

	/// <summary>
	/// Start keeps this value unless it is -1 or beyond the list length.
	/// </summary>
	public void my_spawn_id (int id)
	{
		my_pos_id = id;
	}
}
