/*
 * The arrow pointing at a soldier; hidden when the soldier dies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Arrow_disable : MonoBehaviour {

	public void disable_arrow () {
		gameObject.SetActive (false);
	}
}
