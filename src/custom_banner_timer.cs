/*
 * Cycles through its banners in order, one every three real-time seconds, so it keeps running
 * while the time scale is zero. on_btn_banner starts the chain, and each run starts the next.
 * Close stops the chain and hides all banners, while disabling the object only stops it. The
 * counter is kept between runs, so a restart resumes after the last banner shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class custom_banner_timer : MonoBehaviour {

	public GameObject[] banners;

	int counter;

	void OnEnable()
	{
		this.tag = "custom_banner_timer";
	}

	IEnumerator display_banners()
	{
		yield return new WaitForSecondsRealtime (3.0f);
		if (counter >= banners.Length) {
			counter = 0;
		}
		disable_all ();

		banners [counter].SetActive (true);

		counter++;
		StartCoroutine (display_banners ());
	}

	public void disable_all() {
		foreach (var item in banners) 
		{
			item.SetActive (false);
		}
	}

	void OnDisable()
	{
		StopAllCoroutines ();
	}
	void OnApplicationQuit()
	{
		StopAllCoroutines ();
	}
	public void on_btn_banner()
	{
		StopAllCoroutines ();
		StartCoroutine (display_banners ());
	}
	public void close_btn_banner()
	{
		StopAllCoroutines ();
		disable_all ();
	}

	public void more_game_pressed_1()
	{
		Application.OpenURL (links.more_games_link1);
	}

	public void open_link(string pkg_id)
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + pkg_id);
	}

	public void disable_it()
	{
		foreach (var item in banners) 
		{
			item.SetActive (false);
		}
	}


}
