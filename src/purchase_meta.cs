/*
 * Holds an item count and a price, and on Start writes the price into the label when one is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchase_meta : MonoBehaviour {

	public Text text_label;
	public int number_of_items;
	public int price;
	// Use this for initialization
	void Start () {

		if (text_label != null) {
			text_label.text = price.ToString ();
		}
		
	}
	
}
