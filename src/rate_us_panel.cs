/*
 * Buttons for the rate-us panel. Enabling the panel raises the static is_rate_us flag, and each
 * button that closes it lowers the flag before deactivating the object.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour {

	public static bool is_rate_us;

	void OnEnable()
	{
		is_rate_us = true;
	}

	public void rate_us_pressed()
	{
		// rate us link

		Application.OpenURL(links.rate_us_link);
		//close rate us panel
		is_rate_us = false;
		gameObject.SetActive (false);

	}
	public void rate_us_ingame_pressed()
	{
		Application.OpenURL(links.rate_us_link);

		//close rate us panel
		is_rate_us = false;
		// Stores 1 under rate_us_pressed, so the in-game choice persists in PlayerPrefs.
		PlayerPrefs.SetInt("rate_us_pressed", 1);
		gameObject.SetActive(false);
	}
	public void close_ingame_pressed()
	{
		is_rate_us = false;
		gameObject.SetActive (false);
	}
	public void close_main_menu_pressed()
	{
		//Close_application
		Application.Quit();
	}
}
