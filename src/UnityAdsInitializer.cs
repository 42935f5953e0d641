using UnityEngine;
using UnityEngine.Advertisements;

#if UNITY_ADS
public class UnityAdsInitializer : MonoBehaviour
{
	#pragma warning disable 0414
	[SerializeField] bool			testMode = false;
	#pragma warning restore 0414

	[SerializeField] string			androidGameId = "YOUR_ANDROID_GAME_ID";
	[SerializeField] string			iosGameId = "YOUR_IOS_GAME_ID";
	void Start ()
	{
		string gameId = androidGameId;

		if(Advertisement.isSupported)
		{
			
			if(!Advertisement.isInitialized)
			{
				
				Advertisement.Initialize(gameId , testMode);
				
			}
			
		}
		
	}
}
#endif
