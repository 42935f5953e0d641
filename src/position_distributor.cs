/*
 * Hands out map points to enemy movement scripts so that no two enemies hold the same point.
 * Wandering points come from wandering_pos, and attacking points are copied from the
 * dest_positions component on the object tagged dest_pos. Each set has a parallel bool array
 * marking which indices are taken. A caller passes the index it held, or -1, and receives a new
 * random free index through its own callback. The release methods free an index without taking
 * another.
 */
using UnityEngine;
using System.Collections;

public class position_distributor : MonoBehaviour {

public Transform[] wandering_pos;

[HideInInspector]
public bool[] pos_free_lock_wand;



int counter_wand;


Transform[] attacking_positions;
bool[] attacking_pos_locked;

int counter_attack_pos;

	int counter;
	// Use this for initialization
	void Start () {
	

		// Arrays created with new already hold false, so the loop only restates that.
		pos_free_lock_wand = new bool[wandering_pos.Length];

		for(int count = 0 ; count < pos_free_lock_wand.Length ; count ++)
		{
			pos_free_lock_wand[count] =false;

		}

	// Needs an object tagged dest_pos with a dest_positions component; its transforms are copied
	// into a separate array.
	dest_positions destinations = GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();

		attacking_positions = new Transform[destinations.dest_pos.Length];


		int i = 0;
		foreach(Transform pos in destinations.dest_pos)
		{
			attacking_positions[i] = pos;
			i ++;
		}
		attacking_pos_locked = new bool[attacking_positions.Length];


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void get_random_position(enemy_movement1 move_script , int recieve)
	{

		// The caller's old point is freed before the draw, so the caller can get the same point
		// back.
		if(recieve != -1)
		{
			
			pos_free_lock_wand[recieve] = false;
			
		}
		counter_wand = Random.Range(0 , wandering_pos.Length);

		// Keeps drawing at random until an unlocked index comes up.
		while( pos_free_lock_wand[counter_wand] == true)
		{

			counter_wand = Random.Range(0 , wandering_pos.Length);
		}
		pos_free_lock_wand[counter_wand] = true;
		move_script.set_next_firing_pos(wandering_pos[counter_wand],counter_wand);

	}

	public void get_random_pos_2(enemy_movement2 move_script , int recieve)
	{
		if(recieve != -1)
		{
			
			pos_free_lock_wand[recieve] = false;
			
		}
		counter_wand = Random.Range(0 , wandering_pos.Length);
		
		while( pos_free_lock_wand[counter_wand] == true)
		{
			counter_wand = Random.Range(0 , wandering_pos.Length);
		}
		pos_free_lock_wand[counter_wand] = true;
		move_script.next_pos_is(wandering_pos[counter_wand],counter_wand);

	}

	public void get_random_attacking_pos_2(enemy_attacking_1 attack_script , int recieve)
	{
	
	
		counter = 0;
		// Up to five draws are made: the first plus at most four retries while the drawn point is
		// locked.
		counter_attack_pos = Random.Range(0 , attacking_positions.Length);
		counter ++;
		while( attacking_pos_locked[counter_attack_pos] == true && counter <= 4)
		{

		counter ++;
		counter_attack_pos = Random.Range(0 , attacking_positions.Length);
		
		}
		
		
		// Once all four retries are used, the coroutine path is taken even if the last draw was
		// free.
		if(counter > 4)
		{

			// The coroutine draws one index per frame until a free one appears, then runs the same
			// release-and-lock steps.
			StartCoroutine(give_position(attack_script,recieve));
		
		}else
		{
			if(recieve != -1)
			{
				
				// The old point is released only after a new one is chosen, unlike the wandering
				// methods, so the caller cannot be given its own point back.
				attacking_pos_locked[recieve] = false;
				
			}
			attacking_pos_locked[counter_attack_pos] = true;
			attack_script.next_pos_is(attacking_positions[counter_attack_pos],counter_attack_pos);
			
		}

	
	}

	
public IEnumerator give_position(enemy_attacking_1 attack_script , int recieve)
	{

	yield return null;

		counter_attack_pos = Random.Range(0 , attacking_positions.Length);
		
		
		while( attacking_pos_locked[counter_attack_pos] == true )
		{

			
			counter_attack_pos = Random.Range(0 , attacking_positions.Length);

			yield return null;
		}

	if(recieve != -1)
			{
				
				attacking_pos_locked[recieve] = false;
				
			}
			attacking_pos_locked[counter_attack_pos] = true;
			
			attack_script.next_pos_is(attacking_positions[counter_attack_pos],counter_attack_pos);

}


public void release_wand_pos(int no)
	{
	// Out-of-range indices, including -1, are ignored.
	if(no >= pos_free_lock_wand.Length || no < 0)
	{
		return;
	}
		pos_free_lock_wand[no] = false;
	}
	public void release_attacking_pos(int no)
	{
	if(no >= attacking_pos_locked.Length || no < 0)
	{
		return;
	}
		attacking_pos_locked[no] = false;

	}


}
