/*
 * While enabled, picks a random index every five seconds and shows that entry's image, name and
 * package id together. For this reason, game_names and games_links must be at least as long as
 * game_images. open_link opens the store page for the current id. Disabling or destroying the
 * object stops the rotation, and the close button simply deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class custom_ad_static : MonoBehaviour {

	private string pkg_id = "";
	public GameObject icon;
	public Text game_name;
	public Sprite[] game_images;
	public string [] game_names;
	public string[] games_links;
	void OnEnable()
	{
		StartCoroutine (assign_random_game());
	}

	public void open_sponsored_link()
	{
		Application.OpenURL ("https://www.facebook.com/");

	}

	IEnumerator assign_random_game()
	{
		var random = Random.Range (0, game_images.Length);
		icon.GetComponent<Image> ().sprite = game_images [random];

		game_name.text = game_names [random];
		pkg_id = games_links [random].ToString();
		yield return new WaitForSeconds (5.0f);
		StartCoroutine (assign_random_game ());
	}

	public void open_link()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + pkg_id);
	}

	void OnDisable()
	{
		StopAllCoroutines ();
	}
	void OnDestroy()
	{
		StopAllCoroutines ();
	}
	public void close_Banner_btn()
	{
		this.gameObject.SetActive (false);
	}

}
