/*
 * Moves a shot straight toward target at 500 units per second and, when it arrives, chooses hit
 * effects by target_object's tag. Rockets spawn explosion and send fixed damage values. Bullets
 * pass on damage_is, spawn surface effects and play a hit sound through the object tagged
 * interactive_sound. For some surfaces, rocket area damage is handed off by sending rocket_hit to
 * the object tagged rocket_damage_controller. The shot destroys itself on arrival or after two
 * seconds.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour {

/// <summary>
/// Start checks this: a Vector3.zero target makes Start destroy the shot.
/// </summary>
[HideInInspector]
public Vector3 target;

[HideInInspector]
public GameObject target_object;


float max_explode_distance = 15;
float min_explode_distance = 6;


/// <summary>
/// Bullet hits pass this value on unchanged, while rocket hits overwrite it with fixed amounts.
/// </summary>
[HideInInspector]
public float damage_is;
	
	public bool is_rocket;

   public GameObject explosion;

   /// <summary>
   /// Guards the rocket_hit message so one rocket sends it at most once.
   /// </summary>
   bool rocket_hit_sent;

   player_damage_controller player_damage_script;

   public GameObject sand_effect_prefab;
   public GameObject water_effect_prefab;
   public GameObject wood_effect_prefab;
   public GameObject metal_effect_prefab;
   public GameObject metal_effect_prefab_impact;
   
	void Start () {


	// Destroy is deferred to the end of the frame, so the lines after it still run.
	if(target == Vector3.zero)
	{
		  Destroy(gameObject);
	}

	// Caps the lifetime at two seconds, so at 500 units per second a shot can cover about 1000
	// units before it expires.
	Destroy(gameObject,2.0f);

		transform.LookAt(target);
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		


		// Exact equality works because MoveTowards lands exactly on target once the remaining
		// distance fits in one step. The check runs before the move, so the hit is handled on the
		// frame after arrival.
		if(transform.position == target )
		{	
			if(is_rocket == true)
			{	
				// Blockers and barrels start the area damage controller, and barrels also receive
				// explode_barrel_rocket.
				if(target_object != null && (target_object.tag == "blocker" || target_object.tag == "explosion_barrel"))
				{

						Instantiate(explosion,transform.position,Quaternion.identity);
						if(!rocket_hit_sent)
						{
							rocket_hit_sent = true;
							GameObject.FindGameObjectWithTag("rocket_damage_controller").SendMessage("rocket_hit",transform);
						
							if(target_object.tag == "explosion_barrel")
							{

								target_object.SendMessage("explode_barrel_rocket");

							}
						}

				}

				else if(target_object != null && target_object.tag == "body")
				{
					
										// A body tag sits on a child of the enemy, so damage goes
										// to the enemy_damage found on a parent.
										Instantiate(explosion,transform.position,Quaternion.identity);
										damage_is = 1500;
										target_object.GetComponentInParent<enemy_damage>().SendMessage("damage_is",damage_is);

				}
				
				else if(target_object != null && (target_object.tag == "Enemy" || target_object.tag == "enemy_soldier"))
				{

						Instantiate(explosion,transform.position,Quaternion.identity);

						// A direct rocket hit on an enemy sends a fixed 1510.
						damage_is = 1510;

						target_object.SendMessage("damage_is",damage_is);

				}

				else if(target_object != null)
				{
					if(target_object.tag == "wood")
					{

						Instantiate(explosion,transform.position,Quaternion.identity);

						if(!rocket_hit_sent)
						{
							rocket_hit_sent = true;
							GameObject.FindGameObjectWithTag("rocket_damage_controller").SendMessage("rocket_hit",transform);
							if(target_object.tag == "explosion_barrel")
							{

								target_object.SendMessage("explode_barrel");

							}
						}

						// Only objects with heli_controller take damage from wood, metal or sand
						// rocket hits; other objects just show the explosion.
						if(target_object.GetComponent<heli_controller>())
						{
							
							damage_is = 5010;

							target_object.SendMessage("damage_is",damage_is);

						}


					}
					else if(target_object.tag == "metal")
					{

						Instantiate(explosion,transform.position,Quaternion.identity);

						if(target_object.GetComponent<heli_controller>())
						{
							
							// Metal hits on a helicopter send 5001, while wood and sand hits send
							// 5010.
							damage_is = 5001;

							target_object.SendMessage("damage_is",damage_is);
							
						}



					}
					else if(target_object.tag == "water")
					{
						// Water gets a splash but no explosion and no area damage.
						Instantiate(water_effect_prefab,transform.position,Quaternion.identity);

					}
					else if(target_object.tag == "sand")
					{

						Instantiate(explosion,transform.position,Quaternion.identity);

						if(!rocket_hit_sent)
						{
							rocket_hit_sent = true;
							GameObject.FindGameObjectWithTag("rocket_damage_controller").SendMessage("rocket_hit",transform);
							if(target_object.tag == "explosion_barrel")
							{

								target_object.SendMessage("explode_barrel_rocket");

							}
						}

						if(target_object.GetComponent<heli_controller>())
						{
							
							damage_is = 5010;

							target_object.SendMessage("damage_is",damage_is);

						}
					}
				}
					
			
				
			}
			else
			{
				// Bullet branch: enemies receive damage_is exactly as it was set before the hit.
				if(target_object != null)
				{
					if(target_object.tag == "body")
					{
						target_object.GetComponentInParent<enemy_damage>().SendMessage("damage_is",damage_is);
					}else if(target_object.tag == "Enemy" || target_object.tag == "enemy_soldier")
					{


						target_object.SendMessage("damage_is",damage_is);

					}else if(target_object.tag == "wall")
					{



					}else if(target_object.tag == "explosion_barrel")
						{

						// A bullet makes a barrel explode with explode_barrel rather than the
						// rocket message, and it also plays a sound and spawns the sand effect.
						target_object.SendMessage("explode_barrel");
							GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("wood_hit_sound");

							Instantiate(sand_effect_prefab,transform.position,Quaternion.identity);

					}

					else if(target_object.tag == "sand")
					{
						

						// Sand reuses the wood hit sound.
						GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("wood_hit_sound");

						Instantiate(sand_effect_prefab,transform.position,Quaternion.identity);
					

					}
					else if(target_object.tag == "water")
					{

				
						Instantiate(water_effect_prefab,transform.position,Quaternion.identity);

					}
					else if(target_object.tag == "wood")
					{

						
						
						GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("wood_hit_sound");

						Instantiate(wood_effect_prefab,transform.position,Quaternion.identity);

						if(target_object.GetComponent<heli_controller>())
						{
							// Bullets deal a flat 100 to helicopters, whatever damage_is held.
							damage_is = 100;

							target_object.SendMessage("damage_is",damage_is);

						}

					}
					else if(target_object.tag == "metal")
					{

					Instantiate(metal_effect_prefab,transform.position,Quaternion.identity);
						// The impact decal is offset 0.08 on x, turned 90 degrees about z and
						// parented to the hit object, so it moves with that object.
						Instantiate(metal_effect_prefab_impact,new Vector3(transform.position.x + 0.08f,transform.position.y,transform.position.z),Quaternion.Euler(new Vector3(0,0,90))).transform.parent = target_object.transform;
						
						
						if(target_object.GetComponent<heli_controller>())
						{
							damage_is = 100;

							target_object.SendMessage("damage_is",damage_is);

						}


					}
				}
				

			}
			// Every arrival ends the shot, whatever the tag is and even when target_object is
			// null.
			Destroy(gameObject);

		}

		// The step is 500 * deltaTime, for example about 8.3 units per frame at 60 frames per
		// second.
		transform.position = Vector3.MoveTowards(transform.position , target, 500 *Time.deltaTime);
		
	}
}
