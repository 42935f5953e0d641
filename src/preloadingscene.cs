/*
 * Runs the boot scene: it writes first-run PlayerPrefs defaults, starts loading main_menu in the
 * background and holds activation until now_start is called. In debug builds, Awake puts the ads
 * and date components into testing settings and picks the starting coin count. In every build, it
 * detaches the date and ads objects from their shared parent and destroys that parent. Start shows
 * a consent dialog until consent is stored; otherwise it shows the loading panel at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class preloadingscene : MonoBehaviour {
	
	public bool doNotIncreaseCoins;
	public bool doNotReplaceTestingIds;
	public bool doNotAlterDateChecker;
	bool can_ignore_country;
	public GameObject loading_panel;
	public GameObject dialog;
	
	AsyncOperation asyncOperation;

	int default_coins = 10;
	
	
	public GameObject ads_obj;
	public GameObject date_checker;
	
	void Awake()
	{
		// Debug.isDebugBuild is true in the editor and in development builds.
		if(Debug.isDebugBuild)//this is debug mode build
		{
			MakeTestingModeEnable();
		}
		else//this is shipping build
		{
			default_coins = 10;
			
			can_ignore_country = false;

			// Unparenting first keeps the date and ads objects alive when their parent is
			// destroyed.
			GameObject par = date_checker.transform.parent.gameObject;

			date_checker.transform.parent = null;
			ads_obj.transform.parent = null;
			Destroy(par);
		}
		
	}
	
	void MakeTestingModeEnable()
	{
		
		can_ignore_country = true;
		
		
		// Each of these changes can be switched off in the inspector with its doNot flag.
		if(ads_obj && doNotReplaceTestingIds == false){
			ads_obj.GetComponent<UnityAdsExample>().enableTestMode = true;
			ads_obj.GetComponent<FB_Ads_Calling>().fb_ins_id = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
			ads_obj.GetComponent<FB_Ads_Calling>().fb_fill_id = "YOUR_FB_FILL_PLACEMENT_ID";
		}
		
		if(date_checker && doNotAlterDateChecker == false)
		{
			
			
			
			date_checker.GetComponent<read_date>().expected_year = 2010;
			date_checker.GetComponent<read_date_starter>().expected_year = 2010;
			
		}
		
		// The coin amount only matters on first run, since set_player_prefs writes total_coins
		// only when the key is missing.
		if(doNotIncreaseCoins == false)
		{
			default_coins = 999999;
		}else{
			default_coins = 20;
		}

		GameObject par = date_checker.transform.parent.gameObject;

		date_checker.transform.parent = null;
		ads_obj.transform.parent = null;
		Destroy(par);
		
	}
	
	void Start () {
		
		// Runs in Start, after Awake has chosen default_coins, so the debug or shipping amount is
		// the one stored.
		set_player_prefs();
		
		asyncOperation = SceneManager.LoadSceneAsync("main_menu");

		
		// The scene loads in the background but is not activated until now_start sets this back to
		// true.
		asyncOperation.allowSceneActivation = false;

		main_menu_1.ignore_country = can_ignore_country;
		
			// 1 is the first-run default and yes_consent stores 2, so the dialog appears on each
			// launch until consent is given.
			if(PlayerPrefs.GetInt("consent_taken_or_not") == 1)
			{
				dialog.SetActive(true);

			}else
			{
				dialog.SetActive(false);
				start_loading();
			}
	}
	
	public void now_start()
	{
		asyncOperation.allowSceneActivation = true;
	}
	
	public void yes_consent(int temp)
	{
		
		
		
		PlayerPrefs.SetInt("consent_taken_or_not",2);
		
		
		
		dialog.SetActive(false);
		
		start_loading();
		
	}
	
	
	public void start_loading()
	{
		loading_panel.SetActive(true);
	}
	
	public void set_player_prefs()
	{
		
		
		
		// Each key is written only when absent, so values already saved survive later launches.
		if(!PlayerPrefs.HasKey("which_country"))
			PlayerPrefs.SetString("which_country","");
		
		
		if(!PlayerPrefs.HasKey("consent_taken_or_not"))
			PlayerPrefs.SetInt("consent_taken_or_not",1);
		
		if(!PlayerPrefs.HasKey("fake_loading_time_factor"))
			PlayerPrefs.SetFloat("fake_loading_time_factor",6);
		
		if(!PlayerPrefs.HasKey("total_coins"))
			PlayerPrefs.SetInt("total_coins", default_coins);
		
		if(!PlayerPrefs.HasKey("sen_value"))
			PlayerPrefs.SetFloat("sen_value",0.5f);
		
		
		if(!PlayerPrefs.HasKey("air_strike_count"))
			PlayerPrefs.SetInt("air_strike_count",1);
		
		if(!PlayerPrefs.HasKey("medic_pack_count"))
			PlayerPrefs.SetInt("medic_pack_count",2);
		
		if(!PlayerPrefs.HasKey("grenade_count"))
			PlayerPrefs.SetInt("grenade_count",2);
		
		if(!PlayerPrefs.HasKey("tut"))
			PlayerPrefs.SetInt("tut",0);
		
		
		if(!PlayerPrefs.HasKey("rate_us_pressed"))
			PlayerPrefs.SetInt("rate_us_pressed",0);
		
		
		if(!PlayerPrefs.HasKey("music_value"))
			PlayerPrefs.SetFloat("music_value",1.0f);
		
		if(!PlayerPrefs.HasKey("sound_value"))
			PlayerPrefs.SetFloat("sound_value",1.0f);
		
		
		//update all scripts whom i know that already have awake called
		
		show_values[] values = FindObjectsOfType(typeof(show_values)) as show_values[];
		
		// Components of type show_values that already exist are told to refresh, now that the
		// defaults are in place.
		foreach(show_values value in values)
		{
			value.show();
  		}
	}

}
