/*
 * The Unity Ads banner for Banner_Manager.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the banner of placement_id on request, and hides the banner that is showing on request.
/// </summary>
public class UnityBanner : MonoBehaviour {

	public string placement_id = "banner";

	public void show_banner_unity () {
		Advertisement.Banner.Show (placement_id);
	}

	public void hide_banner_unity () {
		Advertisement.Banner.Hide ();
	}
}
