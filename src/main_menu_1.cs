/*
 * Drives the main menu scene by switching which panel GameObject is active from button handlers,
 * and every handler sends "Click" to the main camera. Start reads PlayerPrefs to restore the mute
 * flags and seed default keys. It then picks the first panel: the language panel, the main menu,
 * or level selection when GameManager1.make_weapon_selection is set. The music and sound handlers
 * persist "yes"/"no" strings, mirror the flag into GameManager1, then ask the pressed button to
 * redraw from that stored value. Ad, store and purchase actions go by SendMessage to the object
 * tagged "ads_obj", and leaving the game goes through the "yes_no_rate_us" preference in
 * exit_rate.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class main_menu_1 : MonoBehaviour {

	/// <summary>
	/// When true, Start skips the stored-country check; being static, the value outlives any single
	/// menu instance.
	/// </summary>
	public static bool ignore_country;
	public GameObject languages_panel;
	/// <summary>
	/// Start fills this from the "levels_unlocked" preference after seeding that key to 1 when
	/// absent.
	/// </summary>
	private int levels_unlocked = 1;
	public static int mission_no;
	/// <summary>
	/// True means muted: Start sets it when the "Music" preference is "yes", and music_clicked
	/// flips it.
	/// </summary>
	private bool isMusicMute;
	private bool isSoundMute;
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject mission_selection_panel;
	public GameObject Weapon_Selection;
	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject store_panel;
	public GameObject store_penel_play;
	public GameObject nec_panel;
	public GameObject some_coins_panel;
	/// <summary>
	/// Last level number passed to level_btn_pressed.
	/// </summary>
	int level_no;


	/// <summary>
	/// Object tagged "ads_obj", looked up in Start; it can be null when the scene has no such
	/// object, so every use checks first.
	/// </summary>
	GameObject ads_obj;

	/// <summary>
	/// Awake runs before any Start, so the game-ended flag is cleared and 2D gravity is zeroed
	/// before the menu begins.
	/// </summary>
	void Awake(){

		game_data.is_game_end = false;
		Physics2D.gravity = Vector2.zero;
	}

	// Use this for initialization
	void Start () {
		
		// With the matching stored country and ignore_country false, the main menu shows at once.
		// Otherwise the first launch seeds "language_selected" to 1 and opens the language panel,
		// and later launches open the main menu.
		if (PlayerPrefs.GetString("which_country") == "Pakistan" && !ignore_country) {
			main_menu_panel.SetActive (true);
		}
		else if(!PlayerPrefs.HasKey("language_selected")){
			languages_panel.SetActive (true);
		}
		else
			main_menu_panel.SetActive (true);

			// Only the line above belongs to the else; from here on the statements run on every
			// launch, whichever branch was taken.
			if (PlayerPrefs.GetString("Music") == "yes")
			{
				isMusicMute = true;
			}
			else
			{
				isMusicMute = false;
			}
			if (PlayerPrefs.GetString("Sound") == "yes")
			{
				isSoundMute = true;
			}
			else
			{
				isSoundMute = false;
			}
			if(!PlayerPrefs.HasKey("levels_unlocked")){

				PlayerPrefs.SetInt("levels_unlocked" , 1);

			}
			// Seeding 1 makes exit_rate open the rate panel until yes_or_no stores another value.
			if(!PlayerPrefs.HasKey("yes_no_rate_us")){

				PlayerPrefs.SetInt("yes_no_rate_us" , 1);

			}
			levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
			// Returning with make_weapon_selection set skips the main menu and reopens level
			// selection; the flag is cleared so the next load starts normally.
			if (GameManager1.make_weapon_selection) {
			
			GameManager1.make_weapon_selection = false;
			main_menu_panel.SetActive (false);

			if(read_date.dev_release)
			{
				show_ads();
			}
			level_selection_panel.SetActive (true);
		}
        else if(PlayerPrefs.GetString("which_country") != "Pakistan" || ignore_country){

				if(! PlayerPrefs.HasKey("language_selected")){
					PlayerPrefs.SetInt ("language_selected", 1);
					languages_panel.SetActive (true);
					main_menu_panel.SetActive (false);
				}
				else 
				{
					languages_panel.SetActive (false);
					main_menu_panel.SetActive (true);

				}
				
			

			}
			else
			{
				languages_panel.SetActive (false);
				main_menu_panel.SetActive (true);

			}

		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		// Keeps the screen awake and locks landscape-left. The banner request only goes out when
		// the ads object exists and read_date.dev_release is true.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Show_Banner ();
		}

	/// <summary>
	/// Also deactivates every object in anim when the main menu is left.
	/// </summary>
	public void play_btn_presssed()
	{
		main_menu_panel.SetActive(false);
		adv_panel.SetActive (false);
		level_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");

		if (anim.Length != 0) {
			foreach (GameObject item in anim) {
				item.SetActive (false);
			}
		}
	
	}

	public void setting_btn_pressed()
	{
		main_menu_panel.SetActive(false);

		if(read_date.dev_release)
		{
			show_ads();
		}
		setting_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
		if (anim.Length != 0) {
			foreach (GameObject item in anim) {
				item.SetActive (false);
			}
		}
	
	}

	/// <summary>
	/// Opens the rate panel directly, without the "yes_no_rate_us" check that exit_rate makes.
	/// </summary>
	public void exit()
	{
		if(read_date.dev_release)
		{
			show_ads();
		}
		
		this.rate_us_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}
	public void rate_us_btn_pressed()
	{
		Application.OpenURL (links.rate_us_link);
		Camera.main.SendMessage ("Click");
	}

	public void more_game_pressed()
	{
		Application.OpenURL(links.more_games_link);
		Camera.main.SendMessage ("Click");
	}
	public void back_of_mission_pressed()
	{
		main_menu_panel.SetActive (true);
		adv_panel.SetActive (true);
		mission_selection_panel.SetActive (false);

		Camera.main.SendMessage ("Click");
	}


	/// <summary>
	/// The button passes its level number, and it is copied into the static GameManager.level_no so
	/// it outlives this panel; weapon selection opens next.
	/// </summary>
	public void level_btn_pressed(int level_no_pressed)
	{
		level_no = level_no_pressed;
		GameManager.level_no = level_no;
		level_selection_panel.SetActive (false);
		Weapon_Selection.SetActive (true);

		Camera.main.SendMessage ("Click");
	}

	public void back_of_level_selection_pressed()
	{
		level_selection_panel.SetActive (false);
		main_menu_panel.SetActive (true);


		Camera.main.SendMessage ("Click");
	}

	/// <summary>
	/// The "Music" preference must be written before the SendMessage, because the button's
	/// sprite_swap reads the stored string rather than this flag.
	/// </summary>
	public void music_clicked(GameObject button_clicked)
	{
		if(!isMusicMute)
		{
			Camera.main.SendMessage ("Click");
			isMusicMute = true;
			PlayerPrefs.SetString("Music","yes");
			GameManager1.isMusicMute= true;
		}
		else
		{
			Camera.main.SendMessage ("Click");
			isMusicMute = false;
			PlayerPrefs.SetString("Music","no");
			GameManager1.isMusicMute= false;


		}
		button_clicked.SendMessage ("sprite_swap");

	}

	/// <summary>
	/// Same pattern as music_clicked, using the "Sound" key and the button's sprite_swap2.
	/// </summary>
	public void sound_clicked(GameObject sound_btnClicked)
	{
		if(!isSoundMute)
		{
			Camera.main.SendMessage ("Click");
			isSoundMute = true;
			PlayerPrefs.SetString("Sound","yes");
			GameManager1.isSoundMute= true;
		}
		else
		{
			Camera.main.SendMessage ("Click");
			isSoundMute = false;
			PlayerPrefs.SetString("Sound","no");
			GameManager1.isSoundMute= false;
		}

		sound_btnClicked.SendMessage ("sprite_swap2");
	}

	public void back_of_setting_pressed()
	{
		setting_menu_panel.SetActive (false);
		main_menu_panel.SetActive (true);


		Camera.main.SendMessage ("Click");
	}
/////////////////////////////////////////////////// Ads Method
	public void show_ads()
	{
	}
	//////////////////////////////////////////////////
	///   Link
	public void open_more_games1()
	{
		Application.OpenURL (links.more_games_link1);
	}


	/// <summary>
	/// Opens the store only when neither store panel is already showing, so repeated taps don't
	/// reopen it.
	/// </summary>
	public void store_open()
	{
		if (!store_penel_play.activeSelf && !store_panel.activeSelf) {
			store_panel.SetActive (true);
		}

	}
	public void show_pop_up()
	{
		
			this.rate_us_panel.SetActive (true);
		

	}

	public void quit()
	{

		Application.Quit ();
	}


	/// <summary>
	/// Set after the want-to-rate question has been shown once; it resets when this component is
	/// recreated.
	/// </summary>
	bool once = false;
	public GameObject want_to_rate;
	/// <summary>
	/// Chooses by "yes_no_rate_us": -1 shows the question on the first press; 1 opens the rate
	/// panel; any other value quits. For example, 0 (stored after declining) quits at once, and -1
	/// on a second press also quits because once is true.
	/// </summary>
	public void exit_rate()
	{

		if (read_date.dev_release) {
			show_ads ();
		}

		if (once==false && PlayerPrefs.GetInt ("yes_no_rate_us") == -1) {
			want_to_rate.SetActive (true);
			once = true;
			return;
		}
		if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {
			show_pop_up ();
			return;
		}
			Application.Quit ();

	}

	/// <summary>
	/// answer 1 stores 1, so later exits show the rate panel; answer 0 stores 0, so later exits quit at
	/// once; other values do nothing.
	/// </summary>
	public void yes_or_no(int answer)
	{
		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
			show_pop_up ();
		} else if (answer == 0) {
			
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);

			Application.Quit ();
		}
	}

	public void nec_open()
	{
		if (!nec_panel.activeSelf) {
			nec_panel.SetActive (true);
		}
	}

	/// <summary>
	/// Looks up the Share component in the scene on every call rather than caching it.
	/// </summary>
	public void share_game()
	{
		Share share_obj = Object.FindObjectOfType (typeof(Share)) as Share;

		share_obj.share_game ();
	}

	public void privacy()
	{
		
		Application.OpenURL (links.privacy_link);

	}

	public void fb_pressed()
	{
	}

	/// <summary>
	/// Repeats the tag lookup if Start found nothing, and does nothing when no tagged object
	/// exists.
	/// </summary>
	public void remove_adds()
	{

		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}

		if(ads_obj != null){
			ads_obj.SendMessage("buy_remove_ads");
		}


	}
	/// <summary>
	/// Overwrites the placeholder 1 that Start seeds on first launch with the chosen language id.
	/// </summary>
	public void language_selection_panel(int lang_id)
	{
		PlayerPrefs.SetInt ("language_selected", lang_id);
		languages_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	public void language_change()
	{
		languages_panel.SetActive (true);
		main_menu_panel.SetActive (false);
		Camera.main.SendMessage ("Click");
	}

	/// <summary>
	/// Unlike Hide_Banner, this also requires read_date.dev_release.
	/// </summary>
	void Show_Banner()
	{
		if (ads_obj != null && read_date.dev_release) {
			ads_obj.SendMessage ("show_banner");
		}
	}
	void Hide_Banner()
	{
		if (ads_obj != null ) {
			ads_obj.SendMessage ("hide_banner");
		}
	}
	/// <summary>
	/// Adds 125 to "total_coins"; a missing key reads as 0, so the first reward gives 125. Counters
	/// shown by show_values update on their next show().
	/// </summary>
	public void reward_some_coins(){
		int temp_coins = PlayerPrefs.GetInt ("total_coins");
		temp_coins += 125;

		PlayerPrefs.SetInt ("total_coins", temp_coins);

		some_coins_panel.SetActive (true);
	
}

	public void ok_pressed_some_coins()
	{
		some_coins_panel.SetActive (false);
	}

	/// <summary>
	/// Objects deactivated when the play or settings button leaves the main menu.
	/// </summary>
	public GameObject[] anim;
}
