/*
 * Destroys its object destroy_time seconds after Start unless is_ui_panel is set; destroy_it only
 * deactivates the object.
 */
using UnityEngine;

public class destroy_after : MonoBehaviour {

	public int destroy_time = 2;
	public bool is_ui_panel;

	// Use this for initialization
	void Start () {
	
		if(is_ui_panel == false)
		{

			Destroy(gameObject,destroy_time);

		}
	}

	public void destroy_it()
	{

		gameObject.SetActive(false);
	}

}
