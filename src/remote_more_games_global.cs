/*
 * On Android, fetches one of three cross-promotion pages under the folder chosen by
 * account_name_is and stores its body text as links.more_games_link1. Start and every scene load
 * rebuild the folder prefix and fetch again with a new random page. A failed request is ignored,
 * and the link keeps its previous value. On other platforms nothing is fetched, so the link set by
 * links stays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;

public class remote_more_games_global : MonoBehaviour
{
		/// <summary>
		/// Each value names one folder, and the folder prefix uses the same letters, so a new value
		/// needs a branch in both Start and OnLevelWasLoaded.
		/// </summary>
		public enum account_is
		{
			aag,
            acg,
            ags,
            cbg,
            ffds,
            fsg,
            gbg,
            ms,
            tg,
            ufg,
            ifg,
            efg,
            psg,
			rshs,
			bfgp,
			cngd,
			mag,
			egw,
			asag,
			csg,
			ld

        };

		/// <summary>
		/// Read again on each scene load, so a change made at run time takes effect on the next
		/// load.
		/// </summary>
		public account_is account_name_is;

		/// <summary>
		/// Empty until fetch_new_url fills it, and MoreApps is only called after that.
		/// </summary>
		string serverUrl = "";
		/// <summary>
		/// The folder prefix ends in an underscore, and the page number and .html are appended to
		/// it.
		/// </summary>
		string account_string = "";
		
		void Start ()
		{
			// The branches are separate ifs, but each compares against a different value, so
			// exactly one assigns the prefix; every enum value has a branch here.
			if (account_name_is == account_is.aag)
			{
				account_string = "https://crosspromo.example/aag/aag_";
			}

			if (account_name_is == account_is.acg)
			{
				account_string = "https://crosspromo.example/acg/acg_";
			}
			
			if (account_name_is == account_is.ags)
			{
				account_string = "https://crosspromo.example/ags/ags_";
			}
			if (account_name_is == account_is.cbg)
			{
				account_string = "https://crosspromo.example/cbg/cbg_";
			}
			if (account_name_is == account_is.ffds)
			{
				account_string = "https://crosspromo.example/ffds/ffds_";
			}
			if (account_name_is == account_is.fsg)
			{
				account_string = "https://crosspromo.example/fsg/fsg_";
			}
			if (account_name_is == account_is.gbg)
			{
				account_string = "https://crosspromo.example/gbg/gbg_";
			}
			if (account_name_is == account_is.ms)
			{
				account_string = "https://crosspromo.example/ms/ms_";
			}
			if (account_name_is == account_is.tg)
			{
				account_string = "https://crosspromo.example/tg/tg_";
			}
			if (account_name_is == account_is.ufg)
			{
				account_string = "https://crosspromo.example/ufg/ufg_";
			}
			if (account_name_is == account_is.psg)
			{
				account_string = "https://crosspromo.example/psg/psg_";
			}
			if (account_name_is == account_is.ifg)
			{
				account_string = "https://crosspromo.example/ifg/ifg_";
			}
			if (account_name_is == account_is.efg)
			{
				account_string = "https://crosspromo.example/efg/efg_";
			}
			if (account_name_is == account_is.rshs)
			{
				account_string = "https://crosspromo.example/rshs/rshs_";
			}
			if (account_name_is == account_is.bfgp)
			{
				account_string = "https://crosspromo.example/bfgp/bfgp_";
			}
			if (account_name_is == account_is.cngd)
			{
				account_string = "https://crosspromo.example/cngd/cngd_";
			}
			if (account_name_is == account_is.mag)
			{
				account_string = "https://crosspromo.example/mag/mag_";
			}
			if (account_name_is == account_is.egw)
			{
				account_string = "https://crosspromo.example/egw/egw_";
			}
			if (account_name_is == account_is.asag)
			{
				account_string = "https://crosspromo.example/asag/asag_";
			}
			if (account_name_is == account_is.csg)
			{
				account_string = "https://crosspromo.example/csg/csg_";
			}
			if (account_name_is == account_is.ld)
			{
				account_string = "https://crosspromo.example/ld/ld_";
			}
			fetch_new_url ();
		}
	
		void OnLevelWasLoaded (int level)
		{
			// Uses the same mapping as Start in a different order, so the result is identical;
			// both lists must be kept in step when values are added.
			if (account_name_is == account_is.asag)
			{
				account_string = "https://crosspromo.example/asag/asag_";
			}
			
			if (account_name_is == account_is.csg)
			{
				account_string = "https://crosspromo.example/csg/csg_";
			}
			if (account_name_is == account_is.ld)
			{
				account_string = "https://crosspromo.example/ld/ld_";
			}
			if (account_name_is == account_is.egw)
			{
				account_string = "https://crosspromo.example/egw/egw_";
			}
			if(account_name_is == account_is.aag)
			{
				account_string = "https://crosspromo.example/aag/aag_";
			}

			if (account_name_is == account_is.acg)
			{
				account_string = "https://crosspromo.example/acg/acg_";
			}
			
			if (account_name_is == account_is.ags)
			{
				account_string = "https://crosspromo.example/ags/ags_";
			}
			if (account_name_is == account_is.cbg)
			{
				account_string = "https://crosspromo.example/cbg/cbg_";
			}
			if (account_name_is == account_is.ffds)
			{
				account_string = "https://crosspromo.example/ffds/ffds_";
			}
			if (account_name_is == account_is.rshs)
			{
				account_string = "https://crosspromo.example/rshs/rshs_";
			}
			if (account_name_is == account_is.fsg)
			{
				account_string = "https://crosspromo.example/fsg/fsg_";
			}
			if (account_name_is == account_is.gbg)
			{
				account_string = "https://crosspromo.example/gbg/gbg_";
			}
			if (account_name_is == account_is.ms)
			{
				account_string = "https://crosspromo.example/ms/ms_";
			}
			if (account_name_is == account_is.tg)
			{
				account_string = "https://crosspromo.example/tg/tg_";
			}
			if (account_name_is == account_is.ufg)
			{
				account_string = "https://crosspromo.example/ufg/ufg_";
			}
			if (account_name_is == account_is.psg)
			{
				account_string = "https://crosspromo.example/psg/psg_";
			}
			if (account_name_is == account_is.ifg)
			{
				account_string = "https://crosspromo.example/ifg/ifg_";
			}
			if (account_name_is == account_is.efg)
			{
				account_string = "https://crosspromo.example/efg/efg_";
			}
			if (account_name_is == account_is.bfgp)
			{
				account_string = "https://crosspromo.example/bfgp/bfgp_";
			}
			if (account_name_is == account_is.mag)
			{
				account_string = "https://crosspromo.example/mag/mag_";
			}
			if (account_name_is == account_is.cngd)
			{
				account_string = "https://crosspromo.example/cngd/cngd_";
			}
			// Every scene load starts a new download, even if the previous one succeeded.
			fetch_new_url ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void MoreApps ()
		{
			// WWW starts the request as soon as it is constructed, and the coroutine only waits
			// for it.
			WWW www = new WWW ( serverUrl );
			StartCoroutine ("WaitForRequest", www);
		}
		
		IEnumerator WaitForRequest (WWW www)
		{
			
			// Yielding a WWW resumes the coroutine once the download is done or has failed.
			yield return www;
			
			// A non-null error leaves links.more_games_link1 untouched, so it keeps either the
			// previous fetch or the value set by links.
			if (www.error == null) 
			{
			
				// The body is stored as it is, with no trimming or checking.
				links.more_games_link1 = www.text;
			
			}
		}

		void fetch_new_url ()
		{
			if (Application.platform == RuntimePlatform.Android) 
			{
				// The int overload of Random.Range excludes 4, so the page is 1, 2 or 3; prefix P
				// with a draw of 3 gives P3.html.
				int random_server = Random.Range (1, 4);
				serverUrl = account_string + random_server.ToString () + ".html";
				StopCoroutine ("WaitForRequest");
				MoreApps ();
				
			}

		}

		void OnDestroy ()
		{
			StopCoroutine ("WaitForRequest");
		}


}
