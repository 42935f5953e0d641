/*
 * Drives one soldier's NavMesh movement and animator through two phases: wandering between points
 * requested from a position_distributor, and, after start_firing, running between firing points
 * requested from dest_positions. Positions arrive through set_next_firing_pos or
 * set_next_firing_pos_for_firing, which store the target and start the agent. Update checks
 * distance every fifth frame and reads layer 0 animator state tags to tell when an idle, crouch or
 * pillar sequence has started or ended. Flags such as seeing_around, crouching, idling_at_pillar
 * and pillar_check carry that progress between frames. Death disables the agent and this
 * component.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_movement1 : MonoBehaviour {

	public Animator anim;


	Transform player_look_pos;

	position_distributor pos_dest;

	dest_positions dest_positions_script;

	enemy_damage en_dam;

	Vector3 target_point_wand;

	Vector3 target_point_firing;

	NavMeshAgent navmesh;

	/// <summary>
	/// Index of the last wander point received, sent back with each new request; it is -1 until the
	/// first point arrives.
	/// </summary>
	int recieve_pos_wand = -1;

	int recieve_pos_firing = -1;


	/// <summary>
	/// Set by start_firing; after that, wander targets are still stored but no longer move the
	/// agent.
	/// </summary>
	bool stop_next_pos;

	/// <summary>
	/// Frame counters that limit the wander, firing and pillar checks in Update to every fifth
	/// frame.
	/// </summary>
	int counter;

	int counter_firing_mode;

	int counter_pillar;


	bool seeing_around;

	bool is_soldier_dead;

	bool crouching;

	/// <summary>
	/// Counts exits from the stand-firing state at a blocker; the soldier moves on when it reaches
	/// 15.
	/// </summary>
	int fifteen_times;

	bool firing_mode_activated;

	/// <summary>
	/// Alternates between 0 and 1, so successive wander stops play look_here_there and idle_look in
	/// turn.
	/// </summary>
	int altering_look_here_there;

	Transform target_transform;

	Transform target_transform_for_firing;


	bool is_first_firing_mode = true;


	bool idling_at_pillar;

	/// <summary>
	/// Makes the soldier turn toward the player only once; start_firing sets it back to true.
	/// </summary>
	bool firsttime_look_towards_player_bool = true;

	target_properties target_pro_script;

	int fifteen_times_pillar;

	/// <summary>
	/// Ensures the pillar's side destination is requested only once per pillar stop.
	/// </summary>
	bool one_time;

	bool pillar_check;

	Transform rec_pos_pillar;



	/// <summary>
	/// The first wander request passes index -1 because no point has been received yet.
	/// </summary>
	void Start () {

		anim = this.GetComponentInChildren<Animator> ();

		navmesh = this.GetComponent<NavMeshAgent> ();

		en_dam = this.gameObject.GetComponent<enemy_damage> ();

		pos_dest = GameObject.FindGameObjectWithTag ("dest_wand").GetComponent<position_distributor> ();

		player_look_pos = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform> ();

		get_destination_position_script ();

		pos_dest.get_random_position (this, recieve_pos_wand);

}

	void Update () {


		// Runs only on the first frame that enemy_damage reports death. stop_nav_mesh then
		// destroys the agent and disables this component, and the return below also covers this
		// frame.
		if (en_dam.is_dead && !is_soldier_dead) {

			is_soldier_dead = true;

			stop_nav_mesh ();

		}



		if (is_soldier_dead) {

			return;
		
		}







		counter++;

		if (counter >= 5) {

			counter = 0;


			// Arrival means within 1 unit of the wander point. seeing_around stops the idle from
			// restarting while it plays, and firing mode turns wandering off.
			if (Vector3.Distance (this.transform.position, target_point_wand) <= 1 && !seeing_around && !firing_mode_activated) {


				navmesh.ResetPath ();
				navmesh.Stop ();

				if (altering_look_here_there == 0) {

					anim.SetBool ("look_here_there", true);
				
				} else if (altering_look_here_there == 1) {
					

					anim.SetBool ("idle_look", true);
				
				}


				if (altering_look_here_there == 0) {

					// seeing_around is set only after the animator has entered the tagged state,
					// so the exit check below cannot trigger before the animation starts.
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("look_here_there_tag")) {

						seeing_around = true;

					}


				} else if (altering_look_here_there == 1) {



					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle_look_tag")) {


						seeing_around = true;

					}

				}


			}

		}


	


		if (altering_look_here_there == 0) {


			// When the look state ends, switch to the other idle and request the next wander
			// point. Example: 0 plays look_here_there and becomes 1, so the next stop plays
			// idle_look and resets it to 0.
			if (seeing_around) {

				if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("look_here_there_tag")) {

					seeing_around = false;

					anim.SetBool ("look_here_there", false);


					altering_look_here_there++;

					pos_dest.get_random_position (this, recieve_pos_wand);

				}

			}




		} else if (altering_look_here_there == 1) {


			if (seeing_around) {

				if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle_look_tag")) {

					seeing_around = false;

					anim.SetBool ("idle_look", false);


					altering_look_here_there = 0;

					pos_dest.get_random_position (this, recieve_pos_wand);

				}

			}



		}

	


		counter_firing_mode++;
	





		if (counter_firing_mode >= 5) {

			counter_firing_mode = 0;


			// Arrival at a firing point means within 1 unit while not already crouching. The
			// target's target_properties chooses between a blocker, where the soldier crouches and
			// fires in place, and a pillar, where it idles and then runs to a side position.
			if (target_transform_for_firing != null && Vector3.Distance (this.transform.position, target_point_firing) <= 1 && !crouching) {

				navmesh.ResetPath ();
				navmesh.Stop ();

				anim.SetBool ("after_fire_simple_run", false);

				anim.SetBool ("scared_run", false);



				if (target_transform_for_firing.gameObject.GetComponent<target_properties> ().is_blocker) {

					anim.SetBool ("crouch", true);

					anim.SetBool ("one_frame", true);

					anim.SetBool ("after_fire_simple_run", false);

				}




				if (target_transform_for_firing.gameObject.GetComponent<target_properties> ().is_pillar) {

					target_pro_script = target_transform_for_firing.gameObject.GetComponent<target_properties> ();

					anim.SetBool ("crouch", false);
					
					anim.SetBool ("idle_pillar", true);

					navmesh.ResetPath ();
					navmesh.Stop ();

					// The pillar sequence below starts only after the idle_for_pillar state is
					// actually playing.
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle_for_pillar")) {

						idling_at_pillar = true;

					}
				}




				// Seeing the stand-firing state marks the start of one firing round; the crouching
				// block below detects its end.
				if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {

					crouching = true;

				}


			}

		}







		if (idling_at_pillar) {

			// Without one_time, the destination would be reset on every frame of the pillar stop.
			if (!one_time) {


				rec_pos_pillar = target_pro_script.get_pillar_new_destination ();

				navmesh.ResetPath ();

				navmesh.SetDestination (rec_pos_pillar.position);

				navmesh.Resume ();


				anim.SetBool ("idle_pillar", false);

				anim.SetBool ("after_pillar_run", true);



				one_time = true;
			
			
			}

		}



		counter_pillar++;
	



		if (counter_pillar >= 5 && idling_at_pillar) {


			counter_pillar = 0;


			// Within 2 units of the side position, the soldier faces the player and starts its
			// firing animation.
			if (Vector3.Distance (this.transform.position, rec_pos_pillar.position) < 2 && idling_at_pillar) {

				this.gameObject.transform.LookAt (player_look_pos);

				navmesh.ResetPath ();
				navmesh.Stop ();


				anim.SetBool ("after_pillar_run", false);

				anim.SetBool ("start_fire_for_pillar", true);
				anim.SetBool ("one_frame", true);


			}


			if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {

				pillar_check = true;

			}



		}




		// fifteen_times_pillar rises every frame after the stand-firing state ends, as long as
		// pillar_check stays true, so the pillar stop lasts about 15 frames past the end of that
		// state.
		if (idling_at_pillar && pillar_check) {

			if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {


				print ("print for fire, for pillar");


				if (firsttime_look_towards_player_bool) {
					this.gameObject.transform.LookAt (player_look_pos);

					firsttime_look_towards_player_bool = false;

				}




				fifteen_times_pillar++;


				anim.SetBool ("crouch", false);


			}

		}





		// Ends a pillar stop: clears all pillar flags so the next pillar can run the sequence
		// again, sets speed 4 and requests the next firing point.
		if (fifteen_times_pillar == 15) {

			anim.SetBool ("one_frame", false);

			fifteen_times_pillar = 0;

			anim.SetBool ("start_fire_for_pillar", false);


			anim.SetBool ("after_fire_simple_run", true);

			navmesh.speed = 4;

			idling_at_pillar = false;

			one_time = false;

			pillar_check = false;




			dest_positions_script.get_random_position_for_firing (this, recieve_pos_firing);


		}








		// crouching is cleared in the same step, so fifteen_times rises once per exit from the
		// stand-firing state, not once per frame. The arrival check sets crouching again when the
		// state is next seen, and fifteen such rounds end the stop.
		if (crouching) {

			if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {

				
				if (firsttime_look_towards_player_bool) {
					this.gameObject.transform.LookAt (player_look_pos);

					firsttime_look_towards_player_bool = false;

				}




				print ("print for fire, for blocker");


				fifteen_times++;

				crouching = false;

				anim.SetBool ("crouch", false);


			}

		}





		// Ends a blocker stop: resets the counter and animation flags, sets speed 4 and requests
		// the next firing point.
		if (fifteen_times == 15) {

			anim.SetBool ("one_frame", false);

			fifteen_times = 0;

			anim.SetBool ("start_fire_for_pillar", false);

			anim.SetBool ("after_fire_simple_run", true);

			navmesh.speed = 4;

			crouching = false;

			anim.SetBool ("after_fire_simple_run", true);

			dest_positions_script.get_random_position_for_firing (this, recieve_pos_firing);


		}



}

	/// <summary>
	/// Does nothing once stop_next_pos is set; otherwise it also stores the point that the wander
	/// arrival check uses.
	/// </summary>
	void move_next_target(){


		if (!stop_next_pos) {
			navmesh.SetDestination (target_transform.position);
			navmesh.Resume ();

			target_point_wand = target_transform.position;

		}

			

	}


	/// <summary>
	/// Runs through Invoke 0.1 s after a firing point arrives. Clearing crouching lets the arrival
	/// check in Update run again at the new point.
	/// </summary>
	void move_firing_positions(){

		if (firing_mode_activated) {

			anim.SetBool ("scared_run", true);
			

		}

		anim.SetBool ("crouch",false);



		navmesh.SetDestination (target_transform_for_firing.position);

		crouching = false;


		navmesh.Resume ();

		target_point_firing = target_transform_for_firing.position;
	
	}


	/// <summary>
	/// Does nothing without an agent, or when the agent has no path and the soldier is alive. On
	/// death it also destroys the agent and disables this component, which stops Update.
	/// </summary>
	public void stop_nav_mesh(){
		
		if (navmesh != null) {

			if (navmesh.hasPath || en_dam.is_dead) {

				navmesh.Stop ();
				navmesh.ResetPath ();

				if (en_dam.is_dead) {

					navmesh.enabled = false;
					Destroy (navmesh);

					this.enabled = false;


				}

			}

		}


	}


	/// <summary>
	/// Switches the soldier from wandering to firing mode. Only the first call fetches
	/// dest_positions and requests a firing point; later points are requested when a blocker or
	/// pillar stop finishes.
	/// </summary>
	public void start_firing(){


		anim.SetBool("after_fire_simple_run",false);
		anim.SetBool ("look_here_there", false);
		anim.SetBool ("idle_look", false);

		anim.SetBool ("scared_run",true);

		firsttime_look_towards_player_bool = true;
		firing_mode_activated = true;
		stop_next_pos = true;



		if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("hit_tag")) {
			
			anim.SetBool ("scared_run", true);


		}

		if (is_first_firing_mode) {

			get_destination_position_script ();
			is_first_firing_mode = false;

			firsttime_look_towards_player_bool = true;
			dest_positions_script.get_random_position_for_firing (this, recieve_pos_firing);
		}






	}


	/// <summary>
	/// Delivers a wander point; it is ignored once firing mode is on, so a late reply cannot pull
	/// the soldier off its firing route.
	/// </summary>
	public void set_next_firing_pos(Transform next_position,int next_point_index){

		if (!firing_mode_activated) {
			target_transform = next_position;

			recieve_pos_wand = next_point_index;

			move_next_target ();

		}

	
	}



	/// <summary>
	/// Stores the firing point and delays the move by 0.1 s through Invoke.
	/// </summary>
	public void set_next_firing_pos_for_firing(Transform next_position,int next_point_index){

		target_transform_for_firing = next_position;

		recieve_pos_firing = next_point_index;

		Invoke ("move_firing_positions", 0.1f);

	}

	/// <summary>
	/// Looks up the dest_pos object once and keeps the reference.
	/// </summary>
	public void get_destination_position_script(){

		if (dest_positions_script == null) {
			dest_positions_script = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
		}


	}


	/// <summary>
	/// Stops the agent without changing any animation or mode flags.
	/// </summary>
	public void golden_shot_stop_navmesh_agent(){

		navmesh.ResetPath ();
		navmesh.Stop ();
	
	}



}
