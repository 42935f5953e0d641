/*
 * Looks up the player's country online and saves it under which_country. Each scene load repeats
 * the lookup while Pakistan is stored.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

public class GeoData : MonoBehaviour
{
	void Awake () 
	{ 
		StartCoroutine(WaitForRequest());
	}
	
	void OnLevelWasLoaded (int level)
    {
		if (PlayerPrefs.GetString ("which_country") == "Pakistan")
		{
			StartCoroutine (WaitForRequest ());
		}
	}
	
	IEnumerator WaitForRequest ()
	{
		UnityWebRequest www = UnityWebRequest.Get ("https://geoip-db.com/json/");

		yield return www.SendWebRequest();
		
		if (www.isNetworkError || www.isHttpError) 
		{
			// Any failed request stores Pakistan, which keeps banners hidden.
			PlayerPrefs.SetString("which_country" , "Pakistan");
		}
		else 
		{
            string localString = www.downloadHandler.text;
            char[] arr = {',', ':', '"'};

            // Split drops the separators, so {"k1":"v1","k2":"v2"} gives {, k1, v1, k2, v2, } and
            // index 4 is v2.
            string[] test = localString.Split(arr, System.StringSplitOptions.RemoveEmptyEntries);
            PlayerPrefs.SetString ("which_country", test[4]);
        }
	}
}
