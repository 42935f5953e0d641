using UnityEngine;

#if UNITY_ADS
// Sample implementation of Unity monetization.

using UnityEngine.Advertisements;

public class UnityAdsButton : MonoBehaviour
{

    private void OnGUI()
    {
        Rect buttonRect = new Rect(10f, 10f, 150f, 50f);
        string buttonLabel = Advertisement.IsReady() ? "Show Ad" : "Waiting...";
        if (GUI.Button(buttonRect, buttonLabel))
        {
            Advertisement.Show();
        }
    }
}
#endif
