/*
 * A UI button that, on every frame it is held, calls shoot_pressed on the FPSInputController found
 * on the Player at start, which gives continuous fire.
 */
using UnityEngine;
using UnityEngine.UI;

public class continous_clicked : Button {
	public FPSInputController input_controller_script;
	void Start () 
	{
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			input_controller_script = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSInputController> ();		
		} else {
			Debug.Log ("Player object is not found");
		}
	}

	void Update()
	{
		if (IsPressed ()) {
			on_press ();
		}
	}

	public void on_press()
	{

		if (input_controller_script != null) {
			input_controller_script.shoot_pressed ();
		} else {
			Debug.Log ("FPSInputController.cs is not found on player");
		}
	}
}
