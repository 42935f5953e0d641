/*
 * Shares the game's store link through the platform's share page.
 */
using UnityEngine;

public class Share : MonoBehaviour {

	public string share_page = "https://www.facebook.com/sharer/sharer.php?u=";

	public void share_game () {
		Application.OpenURL (share_page + links.rate_us_link);
	}
}
