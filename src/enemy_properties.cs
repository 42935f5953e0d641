using UnityEngine;

public class enemy_properties : MonoBehaviour {

	int my_id;

	// Use this for initialization
	void Start () {
		
	}

	public void my_spawn_id (int id)
	{
		my_id = id;
	}
}
