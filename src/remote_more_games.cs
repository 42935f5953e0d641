/*
 * On Android, picks one of three promo pages under the folder chosen by account_name_is, downloads
 * it and stores the body text as links.more_games_link1. Start builds the prefix and fetches once.
 * A failed fetch sets can_fetch_url, and from then on every scene load fetches again with a new
 * random page. Other platforms never fetch, so the link set by links stays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;

public class remote_more_games : MonoBehaviour
{
		public enum account_is
		{
			Best_shooting_games,
            fighting_games,
			thumbs_up,
			_2k18,
			velvivel,
			fbfg,
			sniper_3d_games,
			ffsg,
			sfg,
			fwg,
			_3fg,
			fpg,
			fgz,
			tgs,
			ggs

        };

		public account_is account_name_is;

		private string serverUrl = "http://www.promo-hub.example/1.html";
		string account_string = "";
		/// <summary>
		/// Becomes true only after a failed download, and nothing here sets it back to false.
		/// </summary>
		private bool can_fetch_url = false;


		bool once_in_life = true;

		void Start ()
		{
		    // A value with no branch here would leave account_string empty, but every current enum
		    // value has one.
		    if (account_name_is == account_is.Best_shooting_games){
		        account_string = "https://www.promo-hub.example/bsg/bsg_";
		    }
            if (account_name_is == account_is.fighting_games){
                account_string = "https://www.promo-hub.example/fg/fg_";
            }
			if (account_name_is == account_is.thumbs_up){
				account_string = "https://www.promo-hub.example/tu/tu_";
			}
			if (account_name_is == account_is._2k18){
				account_string = "https://www.promo-hub.example/2k18/2k18_";
			}
			if (account_name_is == account_is.velvivel){
				account_string = "https://www.promo-hub.example/dhg/dhg_";
			}
			if (account_name_is == account_is.fbfg){
				account_string = "https://www.promo-hub.example/fbfg/fbfg_";
			}
			if (account_name_is == account_is.sniper_3d_games){
				account_string = "https://www.promo-hub.example/s3dg/s3dg_";
			}
			if (account_name_is == account_is.sfg){
				account_string = "https://promo-hub.example/sfg/sfg_";
			}
			if (account_name_is == account_is.ffsg){
				account_string = "https://promo-hub.example/ffsg/ffsg_";
			}
			if (account_name_is == account_is.fwg){
				account_string = "https://promo-hub.example/fwg/fwg_";
			}
			if (account_name_is == account_is._3fg){
				account_string = "https://promo-hub.example/3fg/3fg_";
			}
			if (account_name_is == account_is.fpg){
				account_string = "https://promo-hub.example/fpg/fpg_";
			}
			if (account_name_is == account_is.fgz){
				account_string = "https://promo-hub.example/fgz/fgz_";
			}
			if (account_name_is == account_is.tgs){
				account_string = "https://promo-hub.example/tgs/tgs_";
			}
			if (account_name_is == account_is.ggs){
				account_string = "https://promo-hub.example/ggs/ggs_";
			}
			fetch_new_url ();

		}
	
		/// <summary>
		/// Refetches only after a failure, unlike remote_more_games_global, which refetches on
		/// every load.
		/// </summary>
		void OnLevelWasLoaded (int level)
		{
			if (can_fetch_url == true)
			{
				fetch_new_url ();
			}
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void MoreApps ()
		{
			// Only fetch_new_url calls this, and it sets serverUrl first.
			WWW www = new WWW ( serverUrl );
			StartCoroutine (WaitForRequest (www));
		}
		
		IEnumerator WaitForRequest (WWW www)
		{
			
			yield return www;
			
			if (www.error == null) {
			
				// The whole response body becomes the link, unparsed.
				links.more_games_link1 = www.text;
			
			}
			else{
			    can_fetch_url = true;


			}
		}

		void fetch_new_url ()
		{

			if (Application.platform == RuntimePlatform.Android) {
				// The int overload excludes the upper bound, so the draw is 1, 2 or 3; a draw of 2
				// gives account_string followed by 2.html.
				int random_server = Random.Range (1, 4);
				serverUrl = account_string + random_server.ToString () + ".html";

				if (once_in_life == true)
				{
					once_in_life = false;
				}
				else
				{
					StopCoroutine ("WaitForRequest");
				}
				
				MoreApps ();
			}

		}

		void OnDestroy ()
		{
			StopCoroutine ("WaitForRequest");
		}



}
