/*
 * Fills the static store, more-games and privacy links that other scripts read. It chooses Android
 * or Amazon store links by plate_form, and on an iPhone player it replaces them with App Store
 * links built from the iOS ids.
 */
using UnityEngine;

public class links : MonoBehaviour
{
		public enum game_for
		{
				android,
				amazon}
		;

		/// <summary>
		/// Set in the inspector; any value other than android selects the amazon links.
		/// </summary>
		public game_for plate_form;

		string android_app_link = "https://play.google.com/store/apps/details?id=com.example.game";
		string android_more_games = "https://play.google.com/store/apps/developer?id=Example+Studio";

		public static string rate_us_link = "";
		public static string more_games_link = "";
		/// <summary>
		/// The remote_more_games scripts also write this field when a fetch succeeds.
		/// </summary>
		public static string more_games_link1 = "https://play.google.com/store/apps/developer?id=Example+Studio";
		public static string privacy_link = "https://privacy.studio.example/home";

		public string ios_rate_app = "YOUR_IOS_APP_ID";
		public string ios_more_app = "YOUR_IOS_APP_ID";

		string amazon_app_link = "amzn://apps/android?p=com.example.othergame";
		string amazon_more_games = "amzn://apps/android?p=com.example.othergame&showAll=1";

		void Awake ()
		{
				if (plate_form == game_for.android) {
						rate_us_link = android_app_link;
						more_games_link = android_more_games;
						more_games_link1 = android_more_games;
				} else {
						rate_us_link = amazon_app_link;
						more_games_link = amazon_more_games;
				}

				if (Application.platform == RuntimePlatform.IPhonePlayer) {
						rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
						more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
						more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
				}
		}

		/// <summary>
		/// Repeats Awake for rate_us_link and more_games_link, but leaves more_games_link1
		/// untouched except on iPhone, so a link fetched between Awake and Start survives.
		/// </summary>
		void Start ()
		{
				if (plate_form == game_for.android) {
						rate_us_link = android_app_link;
						more_games_link = android_more_games;
				} else {
						rate_us_link = amazon_app_link;
						more_games_link = amazon_more_games;
				}
	
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
						rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
						more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
						more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
				}
		}

}
