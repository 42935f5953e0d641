/*
 * Shows one promo panel at a time, advancing through games_panels on each Start and enable; the
 * static counter is shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class more_games : MonoBehaviour {

	// Use this for initialization
	public GameObject[] games_panels;
	static int counter = 0;
	void Start () {

		// Wraps the index; with three panels the counter shows 0, 1, 2 and then returns to 0.
		if (counter >= games_panels.Length) {
			counter = 0;
		}

		disbable_all_games_panels ();
		games_panels [counter].SetActive (true);
		counter++;


	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		if (counter >= games_panels.Length) {
			counter = 0;
		}

		disbable_all_games_panels ();
		games_panels [counter].SetActive (true);
		counter++;
	}
	public void disbable_all_games_panels()
	{
		for (int i = 0; i < games_panels.Length; i++) {
			games_panels [i].SetActive (false);		}
	}
}
