/*
 * Shows one entry of texts, chosen at random when the object starts, in the Text on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class show_random_texts : MonoBehaviour {

	public string[] texts;

	Text my_text;

	int random_number;
	// Use this for initialization
	void Start () {
		if (gameObject.GetComponent<Text>() != null) {
			my_text = gameObject.GetComponent<Text> ();
		}

		// The integer Random.Range excludes its maximum, so the index runs from 0 to Length - 1.
		random_number = Random.Range (0, texts.Length);
		my_text.text = texts [random_number];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
