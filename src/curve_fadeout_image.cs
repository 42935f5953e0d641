/*
 * The kill effect's fade: while active, incrementStep rises from 0 to 1 over fade_time and the
 * image fades in with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class curve_fadeout_image : MonoBehaviour {

	public float fade_time = 1;
	[HideInInspector]
	public float incrementStep;
	public Image image;

	void OnEnable () {
		incrementStep = 0;
	}

	void Update () {
		incrementStep += Time.deltaTime / fade_time;
		image.color = new Color (image.color.r, image.color.g, image.color.b, Mathf.Clamp01 (incrementStep));
	}
}
