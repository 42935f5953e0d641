/*
 * Shows and hides the banner through the UnityBanner component on the same object, and gates it on
 * the saved country.
 */
using UnityEngine;

public class Banner_Manager : MonoBehaviour
{
	
	UnityBanner unity_banner_script;
	
	void Start ()
	{
		unity_banner_script = GetComponent <UnityBanner> ();
	}
	
	void Awake ()
	{
		unity_banner_script = GetComponent <UnityBanner> ();
	}
	
	void OnEnable ()
	{
		unity_banner_script = GetComponent <UnityBanner> ();
	}
	
	public void show_banner ()
	{
        if (ads_calling.ads_removed == true || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }
		// Banners show unless the saved country is Pakistan, and main_menu_1.ignore_country
		// overrides that check. Removed ads block the banner before the country is checked.
		if (PlayerPrefs.GetString ("which_country") != "Pakistan" || main_menu_1.ignore_country == true)
		{
			unity_banner_script.show_banner_unity ();
		}
	}
	
	public void hide_banner ()
	{
		if (PlayerPrefs.GetString ("which_country") != "Pakistan" || main_menu_1.ignore_country == true)
		{
			unity_banner_script.hide_banner_unity ();
		}
		// Custom banner objects are also closed by tag, whatever the country, so hiding clears any
		// that are found.
		if (GameObject.FindGameObjectWithTag ("custom_banner") != null)
		{
			GameObject.FindGameObjectWithTag ("custom_banner").SendMessage ("close_btn_banner");
		}
		if (GameObject.FindGameObjectWithTag ("custom_banner_timer") != null)
		{
			GameObject.FindGameObjectWithTag ("custom_banner_timer").SendMessage ("close_btn_banner");
		}
	}
}
