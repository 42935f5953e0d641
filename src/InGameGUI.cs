/*
 * Drives the in-game HUD and the end-of-level flow. It switches between the in-game, pause,
 * success, fail, store and rate/share panels, shows health, armour, kill and item counts as UI
 * text, and saves coins, unlocked levels and missiles in PlayerPrefs. Other scripts push state in
 * through public methods such as health_changes, set_items_gui_values, update_rocket_value and
 * game_is_ended. The button handlers send messages to the main camera, the loading object and the
 * ads object. Ending a level runs game_is_ended, whose first call scores and saves through
 * calculate_scores and then calls make_game_end_mode a second later. Pausing sets Time.timeScale
 * to 0, and the resume, restart, home, next and start_play handlers put it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameGUI : MonoBehaviour
{
    /// <summary>
    /// Latch set by the first game_is_ended call, so scores are calculated and saved only once per
    /// level even if game_is_ended is called again.
    /// </summary>
    bool is_game_ended;

    /// <summary>
    /// Outcome passed to game_is_ended, true for success and false for failure; calculate_scores
    /// and make_game_end_mode read it.
    /// </summary>
    bool game_status;

    /// <summary>
    /// Kill counts copied from GameManager's statics in calculate_scores and used there as the coin
    /// inputs.
    /// </summary>
    int soldier_killed;
    int humvee_destroyed;
    int heli_destroyed;

    /// <summary>
    /// Coins earned this level; calculate_scores sets it, then the reward and share methods grow it
    /// while also adding to the saved total_coins preference.
    /// </summary>
    int total_coins;

    /// <summary>
    /// Health shown on the HUD, clamped to 0..100 by health_changes; any amount above 100 is moved
    /// into shield_value.
    /// </summary>
    int player_health;

    int level_no;

    float native_width = 1280F;
    float native_height = 800F;

    /// <summary>
    /// Static, so it survives scene reloads; it is incremented each time the rate-us panel is
    /// skipped at level end.
    /// </summary>
    public static int rate_us_iterator = 1;

    string[] failure_string = { "Losing health too soon?\nGet a med kit and last longer!", "Out of major firepower?\nVisit the armory to get blasting\n at it again!", "Protect yourself from bullets\n with this Kevlar coated armor", "Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance" };

    int failure_rand;

    /// <summary>
    /// Item counts last pushed by set_items_gui_values; the air strike, medic kit and rocket
    /// handlers check them before spending an item through store_item_controller.
    /// </summary>
    int total_air_strikes;
    int total_shields;
    int total_medic_packs;
    int total_rocket_pack;

    store_item_controller store_controller;

    /// <summary>
    /// Armour above full health, recomputed from zero on every health_changes call.
    /// </summary>
    int shield_value;

    /// <summary>
    /// Static count of start_ad requests across scenes; it only increases when an ads object was
    /// found.
    /// </summary>
    public static int ads_counter = 0;

    /// <summary>
    /// Optional object tagged ads_obj; every banner and ad call is skipped while it is null.
    /// </summary>
    GameObject ads_obj;

    bool loading;

    //To show which panel is open
    [HideInInspector]
    public int Mode; /*0 = ingame, 
                1 = pause
                2 = success
                3 = fail*/

    [HideInInspector]
    public int rocket_remaining;

    //To show crosshair or not
    [HideInInspector]
    public bool should_show_crosshair;

    [HideInInspector]
    public bool red_cross_hair;

    /// <summary>
    /// Starts false in Start and is only turned on by the permit_to_fire coroutine 0.3 seconds
    /// after it is started.
    /// </summary>
    [HideInInspector]
    public bool can_fire;

    public GameObject adv_obj;

    public GameObject rocket_launcher_obj;

    /// <summary>
    /// Copied from enemy_spawner.max_rockets in Start.
    /// </summary>
    public int total_level_rockets;

    void Awake()
    {
        Mode = 0; //Game inprogress
        player_health = 100; //Equal to 100 percent
        // Image.fillAmount is clamped to 0..1, so 100 shows a full bar until Start calls
        // health_changes(0) and sets the real fraction.
        health_img.fillAmount = player_health;

        // switch_gun later sends SwitchGun to this object, so the player must carry the Player
        // tag.
        player = GameObject.FindGameObjectWithTag("Player");
        // Keeps the device screen on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Screen.orientation = ScreenOrientation.LandscapeLeft; //Make game orientation as landscaPE;       


        more_game_panal.SetActive(false);
    }

    store store_script;

    int last_saved_missile_count;

    int store_random_help_index;

    GameManager manager_script;

    // Use this for initialization
    void Start()
    {
        // store and GameManager are looked up on this same GameObject, so they are expected to sit
        // beside this script.
        store_script = this.gameObject.GetComponent<store>();

        // Level number is read from GameManager's static, so it must be set before this scene
        // starts.
        level_no = GameManager.level_no;

        total_level_rockets = enemy_spawner.max_rockets;

        // Store controller is found by tag; the air strike, medic kit, rocket and refresh handlers
        // call into it.
        store_controller = GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();

        last_saved_missile_count = PlayerPrefs.GetInt("saved_missiles", 0);

        manager_script = this.gameObject.GetComponent<GameManager>();

        // Firing stays blocked until permit_to_fire has run.
        can_fire = false;

        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        red_cross_hair = false;

        // Creates these preference keys with 0 when absent; health_changes reads medic_tut so the
        // medic kit tutorial shows only once.
        if (!PlayerPrefs.HasKey("video_watched"))
        {
            PlayerPrefs.SetInt("video_watched", 0);
        }

        if (!PlayerPrefs.HasKey("medic_tut"))
        {
            PlayerPrefs.SetInt("medic_tut", 0);
        }

        // Pushes the current kill count and full health to the HUD so it is correct before the
        // first hit or kill.
        update_soldier_killed();

        health_changes(0);
    }

    void Update()
    {
    }

    #region Variables

    //Public UI Objects
    public GameObject loading_obj;

    //Remove ads panel
    public GameObject more_game_panal;

    //Zoom Button
    public GameObject zoom_btn;

    //Store Panel
    public GameObject store_panel;

    //Ingame Penel
    public GameObject ingame_penel;
    //Pause Panel
    public GameObject pause_panel;
    //Level Success Panel
    public GameObject level_success_panel;
    //Level Fail Panel
    public GameObject level_fail_panel;

    //Rate us panel
    public GameObject rate_us_panel;
    //Rate us check
    public GameObject rate_us_check;

    public GameObject scrath_panel;

    //For Air Strike Count
    public Text air_strike_count;

    //For Medi Kit Count
    public Text medi_kit_count;

    //For Health Value
    public Text health_value_count;

    //For Enemies Killed
    public Text enemies_killed_count;

    //For Player Armor
    public Text armour_value_count;
    public GameObject armour_label;

    //Share Panel
    public GameObject share_us_panel;
    public GameObject share_added_coins;
    public GameObject doubled_panel;
    public GameObject some_coins_panel;

    public Text double_coins_text;

    //Success Panel Total Coins
    public Text game_end_total_coins;
    //Success Panel Total Neymies Killed
    public Text game_end_enimies_killed_count;
    //Success Panel Total Neymies Killed
    public Text game_end_headshot_count;

    //Not enough coins panel
    public GameObject not_enough_panel;

    public Button but;

    public Sprite rocket_sprite;
    public Sprite gunner_sprite;

    public GameObject rocket_count_left;
    public GameObject out_of_rockets;

    public Text rocket_count;

    public GameObject cross;

    //Health Bar
    public Image health_img;

    public Image red_health;
    public Image blue_health;

    GameObject player;
    #endregion

    #region Functions
    public void update_rocket_value(int rocket)
    {
        // A positive count hides the out-of-rockets notice, but reaching zero does not show it
        // here; rocket_finished does that.
        if (rocket > 0)
        {
            out_of_rockets.SetActive(false);
        }

        rocket_count.text = rocket.ToString();
    }

    public void rocket_finished()
    {
        out_of_rockets.SetActive(true);
    }

    public void update_time_gui()
    {

    }

    public void update_soldier_killed()
    {
        // Kill count comes from GameManager's static and is copied to the end-of-level panel so
        // both labels match.
        enemies_killed_count.text = GameManager.soldier_killed.ToString();
        game_end_enimies_killed_count.text = enemies_killed_count.text;
    }
    #endregion

    #region GUI Button Behaviours
    public void paused_btn_pressed()
    {
        // Pausing freezes scaled time, which also stops Invoke timers and WaitForSeconds until
        // resume sets timeScale back to 1.
        Show_Banner();
        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
        more_game_panal.SetActive(true);
        adv_obj.SetActive(true);
        Time.timeScale = 0;
        Mode = 1;

        // An ad is requested unless the saved which_country preference matches the one excluded
        // value; main_menu_1.ignore_country overrides that.
        if ((PlayerPrefs.GetString("which_country") != "Pakistan") || main_menu_1.ignore_country)
        {
            show_ads();
        }

        // Plain SendMessage expects the main camera to have a play_click_sound receiver, unlike
        // the calls that pass DontRequireReceiver.
        Camera.main.SendMessage("play_click_sound");
    }

    public void resume_pressed()
    {
        Hide_Banner();
        Time.timeScale = 1;
        Mode = 0;
        if (adv_obj != null)
        {
            adv_obj.SetActive(false);
        }
        ingame_penel.SetActive(true);
        more_game_panal.SetActive(false);
        pause_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
    }

    public void restart_btn_pressed()
    {
        // Time.timeScale persists into the loaded scene, so it is reset before
        // start_loading_loaded reloads whichever scene is active.
        Time.timeScale = 1;
        loading_obj.SetActive(true);
        game_data.is_game_end = false;
        loading_obj.SendMessage("start_loading_loaded");
        Camera.main.SendMessage("play_click_sound");
    }

    public void home_btn_pressed()
    {
        Show_Banner();
        Time.timeScale = 1;
        loading_obj.SetActive(true);
        game_data.is_game_end = false;
        // start_loading takes the name of the scene to load, here main_menu.
        loading_obj.SendMessage("start_loading", "main_menu");
        Camera.main.SendMessage("play_click_sound");
    }

    public void rate_us_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("play_click_sound");
    }

    public void next_button_pressed()
    {
        Show_Banner();
        Time.timeScale = 1;
        // Advances the level both locally and in GameManager's static so the next scene reads the
        // new number; main_menu is then loaded with GameManager1.make_weapon_selection raised.
        level_no = level_no + 1;
        GameManager.level_no = level_no;
        game_data.is_game_end = false;

        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading", "main_menu");
        GameManager1.make_weapon_selection = true;
    }

    public void buy_button_pressed()
    {
        Show_Banner();

        //Remove Ads obj (Will be reattatched when other buttons are pressed)
        adv_obj.SetActive(false);
        //Open store in this panel
        store_panel.SetActive(true);
        //Make store aware that Level_failed panel is to be shown when store is closed
        store_panel.SendMessage("set_prev_panel", level_fail_panel);
        //Close Level_Failed Panel
        level_fail_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
    }

    public void air_strike_pressed()
    {
        // An air strike is spent only when the count from set_items_gui_values is positive;
        // otherwise the store opens and is told to return to the in-game panel when closed.
        if (total_air_strikes > 0)
        {
            store_controller.bombard_enemies();
            // DontRequireReceiver avoids an error if the camera has no such handler.
            Camera.main.SendMessage("play_request_air_strike", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Show_Banner();
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
            ingame_penel.SetActive(false);
        }

    }
    public GameObject medik_Glimer;
    public void medi_kit_pressed()
    {
        if (total_medic_packs > 0)
        {
            store_controller.use_medic_kit();
        }
        else
        {
            Show_Banner();
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
            ingame_penel.SetActive(false);
        }

        // Pressing the medic kit button always clears the highlight that show_Medikit_Tut_Panel
        // turned on, whether or not a kit was used.
        if (medik_Glimer.activeSelf)
            medik_Glimer.SetActive(false);
    }

    public void rocket_used()
    {
        // Consumes a rocket through the store only while some remain; at zero the call does
        // nothing.
        if (total_rocket_pack > 0)
        {
            store_controller.consume_rocket();
        }
    }

    public void game_is_ended(bool status)
    {
        // The banner and game_data.is_game_end are set on every call, but only the first call,
        // guarded by is_game_ended, scores the level.
        Show_Banner();

        game_data.is_game_end = true;
        if (!is_game_ended)
        {
            is_game_ended = true;
            game_status = status;

            // Scoring and saving happen at once; only the Mode change waits one second.
            calculate_scores();
            //Make Success panel appear after a second,
            //Also allow mobile platform to show mission failed or success effect
            Invoke("make_game_end_mode", 1);

            if (adv_obj != null)
            {
                adv_obj.SetActive(true);
            }

        }
    }

    public void make_game_end_mode()
    {
        // Mode becomes 2 for either outcome; only a success goes on to the rate-us check.
        Mode = 2;
        if (game_status) success_effect_completed ();
    }

    public void fb_pressed()
    {
    }

    #endregion

    #region In Game Functions
    public void calculate_scores()
    {
        soldier_killed = GameManager.soldier_killed;

        humvee_destroyed = GameManager.humvee_destroyed;
        heli_destroyed = GameManager.heli_destroyed;

        // The int overload of Random.Range excludes the maximum, so rand is 3, 4 or 5 coins per
        // soldier.
        float rand = Random.Range(3, 6);
        int head_shot_count = Gun.head_shot_count;
        int head_shot_coins = Gun.head_shot_count * 5;

        // Example: 10 soldiers at rand 4, 2 humvees and 1 heli give 40 + 10 + 10 = 60 coins.
        total_coins = (int)(soldier_killed * rand) + humvee_destroyed * 5 + heli_destroyed * 10;

        if (game_status)
        {
            int level_success = PlayerPrefs.GetInt("levels_unlocked");
            // Winning at or beyond the highest unlocked level doubles the base coins (60 becomes
            // 120) and unlocks one more level; replaying an earlier level does neither. If the
            // saved value was 9 before the increment, 3 air strikes are also saved.
            if (level_no >= level_success)
            {
                total_coins = total_coins * 2;

                if (level_success == 9)
                {
                    int air_strike = PlayerPrefs.GetInt("air_strike_count");

                    air_strike += 3;

                    PlayerPrefs.SetInt("air_strike_count", air_strike);
                }

                level_success = level_success + 1;
                PlayerPrefs.SetInt("levels_unlocked", level_success);
            }

            int stored_coins = PlayerPrefs.GetInt("total_coins");
            // Headshot coins, 5 each, are added after the doubling so they are never doubled; 3
            // headshots on the 120 above make 135, and that sum is added to the saved total.
            total_coins += head_shot_coins;

            stored_coins = stored_coins + total_coins;
            PlayerPrefs.SetInt("total_coins", stored_coins);

            Camera.main.SendMessage("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);

            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            level_success_panel.SetActive(true);
            game_end_total_coins.text = total_coins.ToString();
            game_end_headshot_count.text = head_shot_count.ToString();

        }
        else
        {
            //Deactivate the Game Play Panel
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);

            //Activate failed Panel
            level_fail_panel.SetActive(true);
        }

        // An ad is requested after either outcome, with no country check as in the pause handler.
        show_ads();
    }

    public void nec_open()
    {
        if (!not_enough_panel.activeSelf)
            not_enough_panel.SetActive(true);
    }
    #endregion

    public void switch_gun()
    {
        // The current mode is read from the button's sprite: the rocket sprite means rocket mode,
        // so this press switches to the gun and hides both rocket indicators.
        if (but.image.sprite == rocket_sprite)
        {
            out_of_rockets.SetActive(false);
            rocket_count_left.SetActive(false);
            but.image.sprite = gunner_sprite;
        }
        else
        {
            rocket_count_left.SetActive(true);
            but.image.sprite = rocket_sprite;
        }

        // The player gets SwitchGun after the icon changes, and the crosshair is shown again in
        // both directions.
        player.SendMessage("SwitchGun");
        cross.SetActive(true);
    }

    public void success_effect_completed()
    {
        check_is_heyzap_avail();
    }

    #region GMA
    private void Show_Banner()
    {
        if (ads_obj != null)
        {
            // The banner is shown only when read_date.dev_release is true, while Hide_Banner runs
            // without that check.
            if (read_date.dev_release)
            {
                ads_obj.SendMessage("show_banner");
            }
        }
    }

    private void Hide_Banner()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("hide_banner");
        }
    }
    #endregion

    #region game_play_tutorial_panels

    public GameObject Introduce_Buildings_panel;
    public GameObject Introduce_Tanks_Panel;
    public GameObject Introduce_Medikit_Panel;

    public void show_Building_Tut_Panel()
    {
        Introduce_Buildings_panel.SetActive(true);
    }

    public void show_Tanks_Tut_Panel()
    {
        Introduce_Tanks_Panel.SetActive(true);
    }

    public void tut_ok_Pressed(GameObject obj)
    {
        // Triggers go_back on the Animator of the OK button's parent; the panel itself is not
        // deactivated here.
        obj.transform.parent.GetComponent<Animator>().SetTrigger("go_back");
    }

    public void show_Medikit_Tut_Panel()
    {
        Introduce_Medikit_Panel.SetActive(true);

        medik_Glimer.SetActive(true);
    }
    #endregion

    #region health_changes
    public void health_changes(int overall_damage)
    {
        // Negative damage pushes health above 100, and that excess becomes armour. Example: damage
        // -30 gives 130, a full bar, shield 30 and health 100; damage 85 gives 15, a 0.15 fill and
        // the red sprite.
        player_health = 100 - overall_damage;

        // Dividing by 100f keeps the fraction fractional, and Clamp01 keeps health above 100 or
        // below 0 inside the bar's range.
        float fillValue = Mathf.Clamp01(player_health / 100f);

        health_img.fillAmount = fillValue;

        if (fillValue <= 0.2f)
        {
            health_img.sprite = red_health.sprite;
        }
        else
        {
            health_img.sprite = blue_health.sprite;
        }

        // Shield is reset on each call, so the armour label reflects only the latest damage value
        // passed in.
        shield_value = 0;

        //If Armor is Available then update the health by taking the shield value into consideration
        if (player_health > 100)
        {
            shield_value = (player_health - 100);
            player_health = 100;
        }

        if (player_health < 0)
        {
            player_health = 0;
        }

        //For Armor Count
        if (shield_value > 0)
        {
            armour_label.SetActive(true);

            armour_value_count.text = shield_value.ToString();
        }
        else
        {
            armour_label.SetActive(false);
        }

        //For Health count
        health_value_count.text = player_health.ToString();

        // The medic kit tutorial fires only once: the preference is set to 1 the first time health
        // falls to 20 or below.
        if (PlayerPrefs.GetInt("medic_tut") == 0)
        {
            if (player_health <= 20)
            {
                PlayerPrefs.SetInt("medic_tut", 1);
                show_Medikit_Tut_Panel();
            }
        }
    }
    #endregion

    #region Changes_In_values
    public void check_for_rockets()
    {
        // Saves the smaller of rocket_remaining and the saved count: with 5 saved and 3 remaining
        // it saves 3, and with 5 saved and 7 remaining it keeps 5.
        int saved_missile = PlayerPrefs.GetInt("saved_missiles", 0);

        print(saved_missile);

        //If Number of Rockets remainining are greater than Saved Missiles Count
        if (rocket_remaining > saved_missile)
        {
            //Save The Rocket/Missiles
            PlayerPrefs.SetInt("saved_missiles", saved_missile);
        }
        else
        {
            //Save the new Rocket Count just in case if its less than saved_missiles count
            PlayerPrefs.SetInt("saved_missiles", rocket_remaining);
        }
    }

    #endregion

    #region Set_Item_Gui_Values
    public void set_items_gui_values(int air_strike_value, int medic_pack_value, int shield_count_value, int rocket)
    {
        // Only the air strike and medic kit counts are displayed; the shield and rocket counts are
        // just stored for the handlers.
        total_air_strikes = air_strike_value;
        total_medic_packs = medic_pack_value;
        total_shields = shield_count_value;
        total_rocket_pack = rocket;

        air_strike_count.text = total_air_strikes.ToString();

        medi_kit_count.text = total_medic_packs.ToString();

    }
    #endregion

    public void start_play()
    {
        Time.timeScale = 1;
        // Reloads the current scene by index after unfreezing time.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void refresh_values()
    {
        // Asks the store controller to recompute its item values.
        store_controller.calculate_variable_values();

        int saved_missile = PlayerPrefs.GetInt("saved_missiles", 0);
    }

    /// <summary>
    /// Must be started with StartCoroutine; WaitForSeconds uses scaled time, so the wait stalls
    /// while the game is paused.
    /// </summary>
    public IEnumerator permit_to_fire()
    {
        yield return new WaitForSeconds(0.3f);
        can_fire = true;
    }

    public void show_ads()
    {
        if (ads_obj != null)
        {
            // The counter rises only when the ads object exists, so it counts requests that were
            // actually sent.
            ads_counter++;
            ads_obj.SendMessage("start_ad");
        }
    }

    bool rate_once = false;
    public void oprn_rate_check()
    {
        // Opens the rate check once per instance, and only on level 3.
        if (!rate_once)
        {
            if (level_no == 3)
            {
                rate_us_check.SetActive(true);
                rate_once = true;
            }

        }
    }

    public void rate_us_check_pref_yes()
    {
    }

    public void rate_us_check_pref_no()
    {
    }

    /// <summary>
    /// Runs after a successful level. When GameManager.level_no is a multiple of 3 (3, 6, 9) and
    /// rate_us_pressed is still 0, the rate-us panel opens; otherwise rate_us_iterator is
    /// incremented and both the rate and share panels are hidden.
    /// </summary>
    public void check_is_heyzap_avail()
    {
        //If Rate Us Panel Should Be Shown
        if (GameManager.level_no % 3 == 0 && PlayerPrefs.GetInt("rate_us_pressed", 0) == 0)
        {
            //If Rate us panel has not been shown before
            should_show_rate_us = true;
            rate_us_panel.SetActive(true);
        }
        else
        {
            //Reset Value
            rate_us_iterator++;

            //Make Rate us & Share us panel triggers false
            rate_us_panel.SetActive(false);
            share_us_panel.SetActive(false);
        }
    }

    private bool should_show_rate_us;

    public void reward_video_add_coins()
    {
        // Each call saves this level's coins again and then doubles the shown total: with 135
        // earned, 135 more is saved and 270 is displayed.
        int money = PlayerPrefs.GetInt("total_coins");
        money = money + total_coins;
        PlayerPrefs.SetInt("total_coins", money);
        doubled_panel.SetActive(true);
        total_coins += total_coins;
        double_coins_text.text = total_coins.ToString();
        game_end_total_coins.text = total_coins.ToString();
    }

    public void reward_some_coins()
    {
        // Adds a flat 125 coins to the saved total and to this level's total, then shows the
        // notice panel.
        int money = PlayerPrefs.GetInt("total_coins");
        money = money + 125;
        PlayerPrefs.SetInt("total_coins", money);
        some_coins_panel.SetActive(true);
        total_coins += 125;
    }

    public void share_add_coins()
    {
        //Get Player Money
        int money = PlayerPrefs.GetInt("total_coins");

        //Add 100 coins to players money
        money = money + 100;

        //Save Money
        PlayerPrefs.SetInt("total_coins", money);

        total_coins += 100;

        game_end_total_coins.text = total_coins.ToString();
    }

    public void share_game()
    {
        // Records that sharing happened, opens sharing through the scene's Share object, then
        // grants 100 coins through share_add_coins.
        PlayerPrefs.SetInt("share_us_propmt", 1);
        (FindObjectOfType(typeof(Share)) as Share).share_game();

        share_add_coins();

        share_us_panel.SetActive(false);

        share_added_coins.SetActive(true);
    }

    public void simple_share()
    {
        (FindObjectOfType(typeof(Share)) as Share).share_game();
    }

    public void share_close_btn()
    {
        share_us_panel.SetActive(false);
    }

    public void ok_pressed_doubled()
    {
        doubled_panel.SetActive(false);
    }

    public void ok_pressed_some_coins()
    {
        some_coins_panel.SetActive(false);
    }

    public void ok_pressed_share_added_coins()
    {
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(false);
    }

    public void open_more_games()
    {
        Application.OpenURL(links.more_games_link1);
    }

    public void remove_ads()
    {
        // Looks up the ads object again in case none existed when Start ran.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }

    public void coins_add_pressed()
    {
        not_enough_panel.SetActive(true);
    }

    public void open_fb_link()
    {
    }

}
