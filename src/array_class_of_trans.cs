/*
 * Holds an inspector-set array of class_of_trans values and has no behaviour of its own.
 */
using UnityEngine;

public class array_class_of_trans : MonoBehaviour {

	public class_of_trans[] class_of_trans_array;

	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
