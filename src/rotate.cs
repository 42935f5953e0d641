/*
 * Spins the object each frame at speed degrees per second about the local axis named in
 * rotate_along.
 */
using UnityEngine;

public class rotate : MonoBehaviour {


	public string rotate_along = "y";
	public float speed = 10.0f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	

			// Only "y", "x", "z", "-z" and "-x" are matched; any other string, including "-y",
			// prints a message every frame and does not rotate.
			if(rotate_along == "y")
		{

			transform.Rotate(0,speed * Time.deltaTime,0);
		}else if(rotate_along == "x")
		     {
			transform.Rotate(speed * Time.deltaTime,0,0);
			
			}else if(rotate_along == "z")
		     	{

			transform.Rotate(0,0,speed * Time.deltaTime);

			}else if(rotate_along == "-z")
		{
			transform.Rotate(0,0,-speed * Time.deltaTime);
			
		}else if(rotate_along == "-x")
		{
			transform.Rotate(-speed * Time.deltaTime,0,0);
			
		}else
		
		{
			
			print("please! check your cordinate for rotating for " + gameObject.name);
		}
	
	}
}
