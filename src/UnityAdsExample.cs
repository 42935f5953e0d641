/*
 * Initialises Unity Ads with its game id, in test mode when enableTestMode is set (as
 * preloadingscene does in a debug build).
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {

	public string gameId = "YOUR_ANDROID_GAME_ID";
	public bool enableTestMode;

	void Start () {
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (gameId, enableTestMode);
		}
	}
}
