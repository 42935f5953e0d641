/*
 * Displays one saved counter (coins, stars, medic packs, airstrikes or rockets, chosen by type) in
 * a Text. It rereads PlayerPrefs on Awake, Start and every enable, and whenever another script
 * such as nec_selection calls show().
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {

	public enum value_type
	{
		coins,
		stars,
		medic,
		airstrike,
		rocket

	}
	public value_type type;

	int coins_count;
	int medic;
	int airstrike;
	int rocket;
	public Text text;
	int total_str;
	/// <summary>
	/// Reads all counters, although show() rereads only the one that matches type.
	/// </summary>
	void Awake()
	{
		
		coins_count = PlayerPrefs.GetInt ("total_coins");
		airstrike = PlayerPrefs.GetInt ("air_strike_count");
		medic = PlayerPrefs.GetInt ("medic_pack_count");
		rocket = PlayerPrefs.GetInt ("rocket_count");

		show ();
	}

	void Start () {
		show ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		show ();
	}

	public void show()
	{
		if (type == value_type.coins) {
			coins_count = PlayerPrefs.GetInt ("total_coins");
			text.text = coins_count.ToString ();
		} else if (type == value_type.airstrike) {
			airstrike = PlayerPrefs.GetInt ("air_strike_count");
			text.text = airstrike.ToString ();
		} else if (type == value_type.medic) {
			medic = PlayerPrefs.GetInt ("medic_pack_count");
			text.text = medic.ToString ();
		} else if (type == value_type.stars) {
			cal_stars ();
			text.text = total_str.ToString ();
		}
		 else if (type == value_type.rocket) {
			rocket = PlayerPrefs.GetInt ("rocket_count");
			text.text = rocket.ToString ();
		}
		else
			Debug.Log ("select your type");
	}

	/// <summary>
	/// Sums digits from "stars_value1" to "stars_value3", using characters 1 to 30 of each string
	/// and skipping index 0, so each string needs at least 31 characters. For example, thirty '3'
	/// digits in each string give 270.
	/// </summary>
	public void cal_stars()
	{
		int total_levels = 30;
		int total = 0;
		for (int i = 0; i < 3; i++) {
			
			string stars_str = PlayerPrefs.GetString ("stars_value" + (i + 1));

			for (int j = 1; j <= total_levels; j++) {
				 
				total += (int)char.GetNumericValue (stars_str [j]);
			}
		
		}

		total_str = total;
	}
}
