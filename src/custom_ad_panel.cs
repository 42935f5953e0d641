/*
 * While enabled, shows one randomly chosen panel every five seconds and hides the rest. Each
 * coroutine run starts the next one, and disabling the object stops the chain. The same panel can
 * be picked twice in a row. open_link opens a store page for the given package id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class custom_ad_panel : MonoBehaviour {

	public GameObject[] panels;


	void OnEnable()
	{
		StartCoroutine (make_panel_on_off ());

	}
	IEnumerator make_panel_on_off()
	{
		var random = Random.Range (0, panels.Length);
		off_all_panels ();
		panels [random].SetActive (true);
		yield return new WaitForSeconds (5.0f);

		StartCoroutine (make_panel_on_off ());
	}

	public void off_all_panels() 
	{
		foreach (var item in panels) 
		{
			item.SetActive (false);
		}
	}

	public void open_link(string pkg_id)
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + pkg_id);

	}


	void OnDisable()
	{
		StopAllCoroutines ();
	}
}
