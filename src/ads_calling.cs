/*
 * Runs the ad chain for its object by sending method names as messages to sibling components.
 * start_ad sends the first name in selected_formation, and a callee that cannot show an ad sends
 * rotate_ads back, which tries the next name until the list ends. Rewarded videos go to CB_script
 * first and unity_script second, and ad_the_reward pays out according to the tag of the object
 * given to show_reward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ads_calling : MonoBehaviour
{
	public static bool ads_removed = false;
	private InGameGUI ingameGUI_script;
	private main_menu_1 main_menu_script;
	private int ads_started_with = 0;
    string[] formation = new string[] { "ShowInterstitial_Fb", "show_untiy_ad", "ShowFill_Fb", "show_CB_ins", "show_CB_home" , };
	string[] selected_formation;
	GameObject reward_requester;
	int total_ads_network = 2;
	private int start_ad_formation_counter = 0;
	private int ad_counter = 0;//current ad formation index
	private string my_text = "";
	
	chartboost_implementation CB_script;
	unity_ads_calling unity_script;
	
	void Start ()
	{        
        formation = new string[] { "show_untiy_ad", "ShowInterstitial_Fb", "ShowFill_Fb", "show_CB_ins", "show_CB_home" , };

        selected_formation = new string[formation.Length];
		
		
		selected_formation = formation;

		CB_script = gameObject.GetComponent <chartboost_implementation> ();
		unity_script = gameObject.GetComponent <unity_ads_calling> ();
	}
	
	public void start_ad ()
	{
		// Either the session flag or a saved ads_removed value of 1 blocks the whole chain.
		if (ads_removed == true || PlayerPrefs.GetInt ("ads_removed") == 1)
		{
			return;
		}
		
		assign_formation ();
	}
	
	public void assign_formation ()
	{
        ad_counter = 0;

        gameObject.SendMessage(selected_formation[ad_counter]);
	}
	
	public void rotate_ads ()
	{
		if (ads_removed == true || PlayerPrefs.GetInt ("ads_removed") == 1)
		{
			return;
		}
		// With five names, a miss at index 4 makes the counter 5, so nothing is sent and it resets
		// to 0, which ends the chain until the next start_ad.
		ad_counter++;
		if (ad_counter < selected_formation.Length)
		{
            gameObject.SendMessage(selected_formation[ad_counter]);
		}
		else
		{
			ad_counter = 0;
		}
	}
	
	
	public bool is_reward_avail ()
	{
		bool two_avail = false;
		if (CB_script.is_reward_avail () == true)
		{
			two_avail = true;
		}
		else
		if (unity_script.is_ad_available () == true )
		{
			two_avail = true;
		}
		else
		{
			two_avail = false;
		}
		return two_avail;
	}
	
	public void show_reward (GameObject requester)
	{
		// Kept so that ad_the_reward, which is sent once a video finishes, knows which button
		// asked for it.
		reward_requester = requester;
		if (CB_script.is_reward_avail () == true)
		{
			CB_script.show_CB_reward_video ();
		}
		else
		if (unity_script.is_ad_available () == true)
		{
			unity_script.show_ad ();
		}
	}
	
	public void ad_the_reward ()
	{
		if (reward_requester == null)
		{
			return;
		}
		// A nec_coins tag pays through the menu in build index 1 or the gameplay GUI in index 2,
		// and other scenes pay nothing.
		if (reward_requester.tag == "double_coins")
		{
			ingameGUI_script = FindObjectOfType(typeof(InGameGUI)) as InGameGUI;
			if (ingameGUI_script != null)
			{
                    ingameGUI_script.reward_video_add_coins ();
			}
		}
		
		if (reward_requester.tag == "nec_coins")
		{
			Scene scene = SceneManager.GetActiveScene ();
			if (scene.buildIndex == 1)
			{
				main_menu_script = FindObjectOfType(typeof(main_menu_1)) as main_menu_1;
				if (main_menu_script != null)
				{
					main_menu_script.reward_some_coins ();
				}
			}
			else
			if (scene.buildIndex == 2)
			{
				ingameGUI_script = FindObjectOfType(typeof(InGameGUI)) as InGameGUI;
				if (ingameGUI_script != null)
				{
					ingameGUI_script.reward_some_coins ();
				}
			}
		}
	}
	
	public void yes_consent (int temp)
	{
    }
	
}
