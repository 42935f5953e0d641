/*
 * The purchases part of the ads object. Coin packs and remove-ads go to billing; a paid pack adds
 * its coins through purchase_succeeded and refreshes the callback object's counters, and a paid
 * remove-ads removes ads as ads_calling, Banner_Manager and can_enable check it.
 */
using UnityEngine;
using Billing;

public class in_app_purchase : MonoBehaviour {

	public string[] pack_ids = { "coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5" };
	public int[] pack_coins = { 500, 1200, 2500, 5500, 12000 };
	public string remove_ads_id = "remove_ads";
	GameObject callback_gameobject;

	public void get_callback_gameobject (GameObject callback) {
		callback_gameobject = callback;
	}

	public void buy_cash_pack_1 () { buy (0); }
	public void buy_cash_pack_2 () { buy (1); }
	public void buy_cash_pack_3 () { buy (2); }
	public void buy_cash_pack_4 () { buy (3); }
	public void buy_cash_pack_5 () { buy (4); }

	void buy (int pack) {
		BillingService.Purchase (pack_ids [pack], (id, paid) => {
			if (!paid) {
				return;
			}
			GetComponent<purchase_succeeded> ().set_coins_value (pack_coins [pack]);
			if (callback_gameobject != null) {
				callback_gameobject.SendMessage ("show_val");
			}
		});
	}

	public void buy_remove_ads () {
		BillingService.Purchase (remove_ads_id, (id, paid) => {
			if (!paid) {
				return;
			}
			ads_calling.ads_removed = true;
			PlayerPrefs.SetInt ("ads_removed", 1);
			PlayerPrefs.SetInt ("ads_bought", 1);
			GetComponent<purchase_succeeded> ().check_should_show_ads ();
			gameObject.SendMessage ("hide_banner");
		});
	}

	public void get_values_of_coins () {
		nec_selection.pack_one_coins = pack_coins [0];
	}
}
