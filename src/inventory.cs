/*
 * Shows and buys upgrade levels for one weapon stat stored in PlayerPrefs. Awake builds the key
 * from weapon_number and inventory_name and seeds it with initial_value. OnEnable and each
 * purchase redraw the bar and price through fill_bar. upgrade_pressed spends total_coins to move
 * to the level that fill_bar prepared.
 */
using UnityEngine;
using UnityEngine.UI;


public class inventory : MonoBehaviour {
	public int weapon_number = 1;
	public int initial_value = 1;
	public int final_value = 3;
	public string inventory_name;

	public Text upgrade_price_text;
	public GameObject 	upgrade_btn;
	public GameObject 	not_enough_coinobj;
	public Image 		bar_image;
	public int [] 		upgrade_prices;

	string 	weapon_name;
	int 	next_invent_no;

	

	void Awake (){
		weapon_name = "weapon_"+weapon_number.ToString()+"_"+inventory_name ;

		set_player_prefs();
	}
	void Start () {

	
	}
	void OnEnable () {
		fill_bar();
	}
	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey(weapon_name)){
			PlayerPrefs.SetInt(weapon_name , initial_value);
		}
	}
	public void fill_bar(){
		int level = PlayerPrefs.GetInt(weapon_name);
		// Each level fills a fifth of the bar, so level 3 shows 0.6 and level 5 shows a full bar.
		bar_image.fillAmount = level * 0.2f ;

		if(level < final_value){
			++level;
			// Prices are indexed by the next level, so upgrade_prices needs at least final_value+1
			// entries.
			upgrade_price_text.text = upgrade_prices[level].ToString();
		}
		else{
			upgrade_btn.SetActive(false);
			upgrade_price_text.text = "UPGRADED" ;
		}

		next_invent_no = level ;
	}

	public void upgrade_pressed(){
		int coins = PlayerPrefs.GetInt("total_coins",0);
		int price = int.Parse( upgrade_price_text.text);

		if(coins >= price){
			PlayerPrefs.SetInt(weapon_name , next_invent_no);
			fill_bar();
			coins -= price;
			PlayerPrefs.SetInt("total_coins", coins);
			transform.root.gameObject.transform.Find("Weapon_Selection").gameObject.SendMessage ("show_total_coins");
		}
		else{
			if( not_enough_coinobj!=null){
				not_enough_coinobj.SetActive(true);
			} 
		}
	}
}
