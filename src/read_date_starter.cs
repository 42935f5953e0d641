/*
 * Sets its own static dev_release flag from the stored dev_rel key, or, while that key is 0, from
 * today's UTC date compared with the expected day, month and year fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class read_date_starter : MonoBehaviour 
{
	int date, month, year;
	public static bool dev_release;
	public GUIStyle text_style;
	public int expected_date = 28;
	public int expected_month = 5;
	public int expected_year = 2016;
	void Awake () 
	{
		if(!PlayerPrefs.HasKey("dev_rel"))
		{
			PlayerPrefs.SetInt ("dev_rel", 0);
		}

		if(PlayerPrefs.GetInt("dev_rel") == 0)
		{
			date = int.Parse(System.DateTime.UtcNow.ToString ("dd"));
			month = int.Parse( System.DateTime.UtcNow.ToString ("MM"));
			year = int.Parse (System.DateTime.UtcNow.ToString ("yyyy"));

			compare_to_release ();
		}
		else
		{
			dev_release = true;
		}

	}

	public void compare_to_release()
	{
		bool test = false;

		if (year > expected_year) 
		{
			test = true;
		}
		else if(month > expected_month && year >= expected_year)
		{
			test = true;
		}
		else if(date >= expected_date && month >= expected_month && year >= expected_year)
		{
			test = true;
		}

		// Reaching the date sets the flag and persists dev_rel as 1, except for the fixed country
		// value when main_menu_1.ignore_country is false; in that case the flag keeps its previous
		// value.
		if (test) {
			if (PlayerPrefs.GetString ("which_country") != "Pakistan" || main_menu_1.ignore_country) {
				dev_release = true;
				PlayerPrefs.SetInt ("dev_rel", 1);
			}
		}
		else
		{
			dev_release = false;
		}
	}

}
