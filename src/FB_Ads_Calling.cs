/*
 * Facebook Audience Network interstitials for the ads chain: both placements load at start, and
 * each show method shows its ad when one is loaded and then loads the next, else sends rotate_ads.
 */
using UnityEngine;
using AudienceNetwork;

public class FB_Ads_Calling : MonoBehaviour {

	public string fb_ins_id = "";
	public string fb_fill_id = "";
	InterstitialAd interstitial_ad;
	InterstitialAd fill_ad;

	void Start () {
		interstitial_ad = new InterstitialAd (fb_ins_id);
		interstitial_ad.LoadAd ();
		fill_ad = new InterstitialAd (fb_fill_id);
		fill_ad.LoadAd ();
	}

	public void ShowInterstitial_Fb () {
		show (interstitial_ad);
	}

	public void ShowFill_Fb () {
		show (fill_ad);
	}

	void show (InterstitialAd ad) {
		if (ads_calling.ads_removed || PlayerPrefs.GetInt ("ads_removed") == 1) {
			return;
		}
		if (ad != null && ad.IsValid ()) {
			ad.Show ();
			ad.LoadAd ();
		} else {
			gameObject.SendMessage ("rotate_ads");
		}
	}
}
