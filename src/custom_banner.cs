/*
 * Shows one random banner from its list when its button is pressed, and hides all of them on
 * close. OnEnable retags its own object as custom_banner and caches the object tagged ads_obj. The
 * link methods open either a store page for a package id or the address held in links.
 */
using UnityEngine;

public class custom_banner : MonoBehaviour {

	public GameObject[] banners;
	GameObject ads_Object;

	void OnEnable()
	{
		this.gameObject.tag = "custom_banner";
		ads_Object = GameObject.FindGameObjectWithTag ("ads_obj");
	}
	public void close_btn_banner()
	{
		foreach (var item in banners) 
		{
			item.SetActive (false);
		}
	}
	public void on_btn_banner()
	{
		screen_change ();
	}
		

	public void screen_change()
	{
		foreach (var item in banners) 
		{
			item.SetActive (false);
		}
		var random = Random.Range (0, banners.Length);
		banners [random].SetActive (true);
	}
	void OnDisable()
	{
		StopAllCoroutines ();
	}
	void OnApplicationQuit()
	{
		StopAllCoroutines ();
	}

	public void more_game_pressed_1()
	{
		Application.OpenURL (links.more_games_link1);
	}

	public void open_link(string pkg_id)
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + pkg_id);
	}


}
