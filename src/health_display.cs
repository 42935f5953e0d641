/*
 * A soldier's health display: change_health shows the health as the bar's fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class health_display : MonoBehaviour {

	public Image bar;

	public void change_health (int health) {
		bar.fillAmount = health / 100f;
	}
}
