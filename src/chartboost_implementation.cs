/*
 * Wraps Chartboost interstitial and rewarded video ads. It caches ads at start and after each
 * level load, and shows interstitials only while ads are not removed. It re-requests after every
 * show attempt so an ad stays cached. When nothing is cached it falls back to another location or
 * to a rotate_ads message. A completed rewarded video is reported through an ad_the_reward message
 * on the same GameObject.
 */
using UnityEngine;
using ChartboostSDK;

public class chartboost_implementation : MonoBehaviour {
	private int counter;

	void Start () {
		SetupDelegates ();

		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		Chartboost.cacheInterstitial (CBLocation.Startup);
	}


	void OnLevelWasLoaded(int level) {
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		Chartboost.cacheInterstitial (CBLocation.Startup);
	}
	public void request_CB_ins() {
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	public void show_CB_ins_starter() {
		// Ads count as removed if the static ads_removed flag is set or the ads_removed
		// PlayerPrefs value is 1.
		if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1)
			return;
		

		// The Default location is tried first, and Startup gets a turn only when Default has
		// nothing cached.
		if (Chartboost.hasInterstitial(CBLocation.Default)) {
			Chartboost.showInterstitial(CBLocation.Default);
			request_CB_ins ();
			return;
		} else {
			request_CB_ins ();
		}

		if (Chartboost.hasInterstitial(CBLocation.Startup)) {
			Chartboost.showInterstitial(CBLocation.Startup);
			request_CB_home ();
		} else {
			request_CB_home ();
		}

	}
    public void show_CB_ins()
    {
			if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1)
			return;

        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            request_CB_ins();
        }
        else {
            request_CB_ins();
            // rotate_ads is sent to components on this GameObject when no Default interstitial is
            // cached.
            gameObject.SendMessage("rotate_ads");
        }
        

    }

    public void show_CB_ins_dev()
    {
			if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1)
			return;

        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            request_CB_ins();
        }
        else {
            request_CB_ins();
            show_CB_home_dev();
        }
        

    }


    public void request_CB_home() {
		Chartboost.cacheInterstitial (CBLocation.Startup);
	}
    public void show_CB_home()
    {
			if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1)
			return;

        if (Chartboost.hasInterstitial(CBLocation.Startup))
        {
            Chartboost.showInterstitial(CBLocation.Startup);
            request_CB_home();
        }
        else
        {
            request_CB_home();
            gameObject.SendMessage("rotate_ads");
        }
    }

    public void show_CB_home_dev()
    {
			if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1)
			return;


        if (Chartboost.hasInterstitial(CBLocation.Startup))
        {
            Chartboost.showInterstitial(CBLocation.Startup);
            request_CB_home();
        }
        else {
            request_CB_home();
        }
    }
    public void request_CB_reward_video() {
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}
	public void show_CB_reward_video() {
		// Unlike the interstitials, rewarded videos are shown even when ads were removed.
		if (Chartboost.hasRewardedVideo(CBLocation.Default)) {
			Chartboost.showRewardedVideo(CBLocation.Default); 
			request_CB_reward_video ();
		} else {
			request_CB_reward_video ();
		}
	}

	public bool is_reward_avail() {
		if (!Chartboost.hasRewardedVideo (CBLocation.Default))
			request_CB_reward_video ();
		// The request above only starts caching for later calls, and the result reflects what is
		// cached right now.
		return Chartboost.hasRewardedVideo (CBLocation.Default);
	}


	private void SetupDelegates()
	{

		// Subscribed in Start before any caching, so completions are caught from the first video
		// on.
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}

	void didCompleteRewardedVideo (CBLocation location, int reward) {
		// The location and reward amount are not passed on, and only the ad_the_reward message is
		// sent.
		gameObject.SendMessage("ad_the_reward");

	}

}
