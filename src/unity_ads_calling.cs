using UnityEngine;

#if UNITY_ADS
// Sample implementation of Unity monetization.

using UnityEngine.Advertisements;

public class unity_ads_calling: MonoBehaviour
{
	
	string zoneId = "rewardedVideo";
	
	int rewardQty = 250;
	
	void Start ()
	{

	}
	
	public void show_untiy_ad()
    {

        if (ads_calling.ads_removed == true || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
		}
		else
		{
			gameObject.SendMessage ("rotate_ads");
		}
	}
	public void show_untiy_ad_dev()
	{

        if (ads_calling.ads_removed == true || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }
        if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			gameObject.SendMessage ("show_CB_ins_starter");
		}
	}
	
	 private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Failed:
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Finished:
				gameObject.SendMessage ("ad_the_reward");
				break;
		}
	}
	
	public void show_ad ()
	{
        if (ads_calling.ads_removed == true || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }
        ShowOptions options = new ShowOptions ();
 		options.resultCallback = HandleShowResult;		
		Advertisement.Show(zoneId, options);
	}
	
	public bool is_ad_available ()
	{
		if (Advertisement.IsReady(zoneId))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
}
#endif
