/*
 * Sets a UI Text to the player's chosen language each time the object is enabled. The language
 * index comes from PlayerPrefs. If the object carries its own per-language strings in extra_text,
 * those are shown directly. Otherwise the chosen Word_is entry becomes an index that is handed to
 * one of nine language singletons. That singleton calls translated_text_is back through
 * SendMessage with the matching string. Language 5 passes through ArabicFixer.Fix on both routes
 * before display.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class Language_Changer : MonoBehaviour {
	//language for own text whether buttons or own gameobjects
	public bool is_own_text;
	/// <summary>
	/// Indexed by language number: slot 0 is read when no language has been saved, and slots 1 to 9
	/// match the language codes used below.
	/// </summary>
	public string[] extra_text;
	/// <summary>
	/// Names of every Word_is member in order, rebuilt on each enable.
	/// </summary>
	private string[] typesStrings;
	//summon all types of text to compare below incase of adding new text
	public enum Word_is
	{
		/// <summary>
		/// Position matters: a member's place is its index into each language class's Texts array,
		/// so RateUs is 0, Play is 2 and ShareThisGameWithYourFriends is 87. A new member must be
		/// appended and given a string at the same index in every language class.
		/// </summary>
		RateUs,
		MoreGames,
		Play,
		Start,
		Settings,
		Store,
		Sound,
		Music,
		Airstrike,
		Medic,
		Coins,
		Buy,
		Upgrade,
		Clip,
		zoom,
		damage,
		weaponselection,
		characterselection,
		loading,
		taptostart,
		Gamepause,
		next,
		home,
		restart,
		exit,
		quit,
		LevelFailed,
		LevelCompleted,
		RateUsForFutureUpdates,
		Share,
		ShareUs,
		Coinsareaddedtoyourtotalcoins,
		YourCoinsAreDoubledNow,
		Victory,
		Succes,
		OUtOfCoins,
		NotEnoughCoins,
		Retry,
		Continue,
		Pack,
		back,
		Download,
		Privacy,
		Options,
		RemoveAds,
		Enable,
		Disable,
		LevelSelection,
		Equip,
		Equiped,
		Grenade,
		Sensitivity,
		close,
		Ok,
		Resume,
		EnemiesKilled,
		Headshots,
		CoinsEarned,
		WeaponUpgrade,
		Yes,
		No,
		Agree,
		Get,
		Rocket,
		open,
		pack1,
		pack3,
		pack5,
		cluster1,
		cluster3,
		cluster5,
		Objectives,
		Health,
		Power,
		Deffence,
		Unlocklevel,
		lockedlevel,
		Level,
		languages,
		DoYouEnjoytheGame,
		ON,
		OFF,
		CoinsShop,
		ClipSize,
		Stability,
		Done,
		LikeUsOnFacebook,
		ShareThisGameWithYourFriends
	}
	//selecte from top summon words
	public Word_is word_text_is;
	//
	public static int language_number;
	private Text my_text;
	/// <summary>
	/// Index sent to the language class; after the search below it equals (int)word_text_is.
	/// </summary>
	private int selected_text_index = 0;
	GameObject[] lang_objs;
	GameObject lang_parent_obj;

	void Awake(){
	}

	/// <summary>
	/// True only when no entry is the empty string. An empty array also passes, which is why
	/// OnEnable checks the length as well.
	/// </summary>
	public bool CheckForFills(){
		for(int i=0;i <extra_text.Length;i++){
			if(extra_text[i] == ""){
				return false;
			}
		}
		return true;
	}

	// Use this for initialization
	void OnEnable () {
		if(!is_own_text){
			// Filled own strings switch the component to own-text mode, and nothing here switches
			// it back.
			if(extra_text.Length != 0 && CheckForFills()){
				is_own_text = true;
			}
		}
		// A missing key yields 0, which matches none of the language branches below.
		language_number = PlayerPrefs.GetInt ("language_selected");
		//getting text componenet
		if (this.gameObject.GetComponent <Text>() != null) {
			my_text = this.gameObject.GetComponent <Text>();
		}

		if(!is_own_text){
			//alloting string to summoned words
			typesStrings = new string[Enum.GetValues(typeof(Word_is)).Length];
			for(int i = 0; i < Enum.GetValues(typeof(Word_is)).Length; i++)
			{
				typesStrings[i] = Enum.GetValues(typeof(Word_is)).GetValue(i).ToString();
			}

			//english
			if(language_number == 1){		
				//english instance save words
				English.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				//choosing to send to class always a word.
				string word_name = typesStrings[(int)word_text_is];
				//checking the correct message and its number to send to english class
				for(int i=0;i<typesStrings.Length;i++)
				{
					// Names are unique, so this stops at the position of word_text_is; for Play it
					// stops at 2.
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				//sending number of word and this game object to english class
				English.Instance.what_is_translataion (selected_text_index, this.gameObject);

			}
			//Same as above
			if(language_number == 2){
				// Each branch repeats the English steps with another singleton: 2 Chinese, 3
				// Turkey, 4 Russia, 5 Arabic, 6 Spanish, 7 Vietniem, 8 Indonesia, 9 Japanese. Any
				// other number leaves the text unchanged.
				Chinese.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Chinese.Instance.what_is_translataion (selected_text_index, this.gameObject);

			}
			if(language_number == 3){
				Turkey.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Turkey.Instance.what_is_translataion (selected_text_index, this.gameObject);
			}
			if(language_number == 4){
				Russia.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Russia.Instance.what_is_translataion (selected_text_index, this.gameObject);

			}
			if(language_number == 5){
				Arabic.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Arabic.Instance.what_is_translataion (selected_text_index, this.gameObject);
			}
			if(language_number == 6){
				Spanish.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Spanish.Instance.what_is_translataion (selected_text_index, this.gameObject);
			}
			if(language_number == 7){
				Vietniem.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Vietniem.Instance.what_is_translataion (selected_text_index, this.gameObject);
			}
			if(language_number == 8){
				Indonesia.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Indonesia.Instance.what_is_translataion (selected_text_index, this.gameObject);
			}
			if(language_number == 9){
				//last category of language
				Japanese.Instance.save_words(Enum.GetValues(typeof(Word_is)).Length);
				string word_name = typesStrings[(int)word_text_is];				
				for(int i=0;i<typesStrings.Length;i++)
				{
					if(word_name == typesStrings[i])
					{
						selected_text_index = i;
						break;
					}
				}
				Japanese.Instance.what_is_translataion (selected_text_index, this.gameObject);
			}
		}
		else{
			// Own-text mode reads extra_text[language_number] directly, so the array needs a slot
			// for every language number in use.
			if(my_text != null){
				if(language_number == 5){
					my_text.text = ArabicFixer.Fix(extra_text[language_number]);
				}
				else{
					my_text.text = extra_text[language_number];
				}
			}
		}
	}
	//some changes to make language correct format
	public void translated_text_is(string translated)
	{
		// Reached through SendMessage from a language class; without a Text component the
		// translation is dropped.
		if(my_text != null){
			if(language_number == 5){
				my_text.text = ArabicFixer.Fix(translated);
			}
			else{
				my_text.text = translated;
			}
		}
	}
}
