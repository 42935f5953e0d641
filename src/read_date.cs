/*
 * Sets the static dev_release flag. It is true at once when the stored key dev_rel is 1. Otherwise
 * it becomes true only when today's UTC date is on or after the expected date fields, and that
 * also stores dev_rel as 1 so later launches skip the date check.
 */
using UnityEngine;
using UnityEngine.UI;

public class read_date : MonoBehaviour 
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

		// When the date has passed but the stored country matches the fixed value, both the flag
		// and the key stay untouched, unless main_menu_1.ignore_country is set.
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
