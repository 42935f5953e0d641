/*
 * Backs the coin-pack store panel. It fills the pack labels from inspector arrays and forwards
 * each purchase by SendMessage to the object tagged "ads_obj", first registering this object as
 * the callback target. Closing the panel restores the promo panel when the main menu is visible
 * and notifies any object tagged "custom_banner" that the screen changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class nec_selection : MonoBehaviour {

	public GameObject adv_panel;
	public GameObject main_menu_panel;
	/// <summary>
	/// Paired by index with the text field arrays; coins_count and buy_prices must each be at least
	/// as long as their field array.
	/// </summary>
	public int[] coins_count;
	public string[] buy_prices;
	public Text[] pack_coins_text_fields;
	public Text[] pack_price_text_fields;
	GameObject prev_panel;

	public static int pack_one_coins;

	GameObject ads_obj ;

	/// <summary>
	/// Runs when the panel first opens and fills the pack labels. ads_obj is looked up once here;
	/// each buy method repeats the lookup if it is still null.
	/// </summary>
	void Start(){
		ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		assign_values ();
	}

	void Awake(){

	}

	/// <summary>
	/// The promo panel comes back only when the main menu is active in the hierarchy, so closing
	/// the store from another screen leaves it hidden. DontRequireReceiver avoids an error when the
	/// banner has no screen_change method. The panel the store was opened from comes back.
	/// </summary>
	public void ok_pressed()
	{
		if (main_menu_panel != null) {
			if (main_menu_panel.activeInHierarchy && adv_panel != null) {
				adv_panel.SetActive (true);
			}
		}

		if (GameObject.FindGameObjectWithTag ("custom_banner") != null) {
			GameObject.FindGameObjectWithTag ("custom_banner").SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		}

		if (prev_panel != null) {
			prev_panel.SetActive (true);
		}

		gameObject.SetActive (false);
	}

	/// <summary>
	/// Refreshes every show_values in the scene so the counters reread their PlayerPrefs totals.
	/// </summary>
	void show_val()
	{
		foreach (show_values item in Object.FindObjectsOfType (typeof(show_values)) as show_values[]) {
			item.show ();
		}
	}

	public void set_prev_panel(GameObject setter_obj)
	{
		prev_panel = setter_obj;
	}

	/// <summary>
	/// Order matters: this gameObject is passed through get_callback_gameobject before the purchase
	/// message, and the same pattern repeats for packs two to five.
	/// </summary>
	public void buy_coins_pack_one()
	{

		Debug.Log ("pack one");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}

		if (ads_obj != null) {
			ads_obj.SendMessage ("get_callback_gameobject", gameObject);
			ads_obj.SendMessage ("buy_cash_pack_1");
		}
	
	}

	public void buy_coins_pack_two()
	{

		Debug.Log ("pack two");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("get_callback_gameobject", gameObject);
			ads_obj.SendMessage ("buy_cash_pack_2");
		}

	}

	public void buy_coins_pack_three()
	{

		Debug.Log ("pack three");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("get_callback_gameobject", gameObject);
			ads_obj.SendMessage ("buy_cash_pack_3");
		}

	}

	public void buy_coins_pack_fourth()
	{

		Debug.Log ("pack fourth");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("get_callback_gameobject", gameObject);
			ads_obj.SendMessage ("buy_cash_pack_4");
		}

	}

	public void buy_coins_pack_fifth()
	{

		Debug.Log ("pack fifth");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("get_callback_gameobject", gameObject);
			ads_obj.SendMessage ("buy_cash_pack_5");
		}

	}

	/// <summary>
	/// Writes each pack's coin count and price into its labels, then asks the ads object for
	/// get_values_of_coins.
	/// </summary>
	public void assign_values()
	{

		for (int i = 0; i < pack_coins_text_fields.Length; i++) {
			pack_coins_text_fields [i].text = coins_count [i].ToString ();
		}
		for (int i = 0; i < pack_price_text_fields.Length; i++) {
			pack_price_text_fields [i].text = buy_prices [i].ToString ();
		}
	
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("get_values_of_coins");
		}
	}
}
