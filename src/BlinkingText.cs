/*
 * Blinks the attached Text, hiding it for half a second and then showing it for half a second,
 * over and over.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkingText : MonoBehaviour {
	public float timer;
		
	void Update() {
		timer+=Time.deltaTime;
		if(timer>=0.5)
			GetComponent<Text>().enabled = true;
		
		if(timer>=1) {
			GetComponent<Text>().enabled = false;
			timer = 0;
		}
	}
}
