/*
 * Keeps a double-coins button visible only while a rewarded video is available. When pressed, it
 * hands itself to ads_calling so the reward is matched to its tag.
 */
using UnityEngine;

public class double_coins : MonoBehaviour
{
    ads_calling unity_ads_script;
	void Start ()
    {
        unity_ads_script = FindObjectOfType (typeof(ads_calling)) as ads_calling;
		// Outside Android and iOS players, the button keeps whatever active state it already had.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			unity_ads_script = FindObjectOfType (typeof(ads_calling)) as ads_calling;
			if (unity_ads_script.is_reward_avail () == true)
			{
				gameObject.SetActive (true);
			}
			else
			{
				gameObject.SetActive (false);
			}
		}   
	}
	
	void Update ()
    {
	}
	
	public void check_again_for_ad_avail ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			unity_ads_script = FindObjectOfType (typeof(ads_calling)) as ads_calling;
			if (unity_ads_script.is_reward_avail () == true)
			{
				gameObject.SetActive (true);
			}
			else
			{
				gameObject.SetActive (false);
			}
		}
	}
	
	public void double_coins_pressed ()
	{
        unity_ads_script.show_reward (gameObject);
		// Hidden after the request, so it stays off until check_again_for_ad_avail turns it back
		// on.
		gameObject.SetActive (false);
	}
}
