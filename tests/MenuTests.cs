/*
 * Drives the game through Player's helper to check the main menu. Each test reaches the menu from
 * a fresh start, then sends "tap object method args" and "wait" commands and asserts on
 * PlayerPrefs, game statics, the objects shown and UI component values. Relaunch keeps the prefs
 * file while the statics go back to their starting values, so what survives a relaunch must come
 * from the stored prefs. One test runs a local HTTP server that answers the country lookup made on
 * launch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Player;

public class MenuTests
{

    /// <summary>A later launch: the stored prefs kept, consent already given.</summary>
    static void Relaunch()
    {
        // Unlike Consent, no consent tap is sent here. The same seven-second wait lets the boot
        // loading reach the menu.
        Start(keepPrefs: true);
        Do("wait 7");
    }

    [Fact]
    public void MusicButtonStoresMuteAndSwapsItsLook()
    {
        ToMenu();
        // The settings panel is opened first because Find only sees active objects, and the music
        // button lives on that panel.
        Do("tap main_menu setting_btn_pressed", "tap main_menu music_clicked music_button");
        // The pref name is inverted: "Music" holding "yes" means music is muted, while the button
        // label reads "NO".
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.True(GameManager1.isMusicMute);
        Assert.Equal("NO", Get<Text>("music_button_label").text);
        Assert.Equal("off", Get<Image>("music_button").sprite.name);
        Do("tap main_menu music_clicked music_button");
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.Equal("YES", Get<Text>("music_button_label").text);
        Assert.Equal("on", Get<Image>("music_button").sprite.name);
    }

    [Fact]
    public void MutedSoundSilencesClicksAndBothMutesHoldAfterARelaunch()
    {
        ToMenu();
        // The click source is fetched before muting so its Played count can be compared after
        // later taps.
        var click = Get<AudioSource>("click");
        Do("tap main_menu setting_btn_pressed", "tap main_menu sound_clicked sound_button");
        Assert.Equal("yes", PlayerPrefs.GetString("Sound"));
        Assert.Equal(("NO", "off"), (Text("sound_button_label"), Get<Image>("sound_button").sprite.name));
        // Snapshot taken after muting sound; each of the next three taps would add a click if the
        // mute were ignored.
        int clicks = click.Played.Count;
        Do("tap main_menu back_of_setting_pressed", "tap main_menu setting_btn_pressed", "tap main_menu music_clicked music_button");
        Assert.Equal(clicks, click.Played.Count);
        // The music tap in the previous step also muted the menu music source.
        Assert.True(Get<AudioSource>("menu_music").mute);
        Do("quit");
        // The relaunch resets the statics, so the true mute flags checked next can only come from
        // the stored prefs.
        Relaunch();
        Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute);
        Assert.True(Get<AudioSource>("menu_music").mute);
        Do("tap main_menu setting_btn_pressed");
        Assert.Equal(("NO", "NO"), (Text("music_button_label"), Text("sound_button_label")));
        Do("tap main_menu sound_clicked sound_button");
        Assert.Equal("no", PlayerPrefs.GetString("Sound"));
        Assert.Equal(("YES", "on"), (Text("sound_button_label"), Get<Image>("sound_button").sprite.name));
        Do("tap main_menu back_of_setting_pressed");
        // The source is fetched again because the relaunch built new objects. Of the three taps
        // since then, the first came while sound was still muted, and exactly one click is
        // recorded.
        Assert.Single(Get<AudioSource>("click").Played);
    }

    [Fact]
    public void SensitivitySliderStoresTwiceItsValueButNotBelowATenth()
    {
        ToMenu();
        Do("tap main_menu setting_btn_pressed");
        var slider = Get<Slider>("sensitivity_slider");
        // Setting the value in code is followed by an explicit tap on the handler, which then
        // reads the slider.
        slider.value = 0.3f;
        Do("tap sensitivity_slider on_slider_change");
        // The handler stores and applies twice the slider value, so 0.3 gives 0.6 for both the
        // pref and MouseLook.
        Assert.Equal((0.6f, 0.6f), (PlayerPrefs.GetFloat("sen_value"), MouseLook.sensitivity));
        slider.value = 0;
        Do("tap sensitivity_slider on_slider_change");
        // A value of 0 doubles to 0, which is below the 0.1 floor. The floor is stored instead and
        // the slider is set back to half of it, 0.05, keeping the 1:2 ratio.
        Assert.Equal((0.1f, 0.05f), (PlayerPrefs.GetFloat("sen_value"), slider.value));
    }

    [Fact]
    public void FirstLaunchOutsidePakistanOpensTheLanguagePanel()
    {
        // Binding port 0 lets the OS pick a free port. The listener is stopped right away so
        // HttpListener can take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        using var http = new HttpListener();
        http.Prefixes.Add(address + "/");
        http.Start();
        // The background loop answers only /json/ with a fixed country body and returns 404 for
        // any other path.
        Task.Run(() =>
        {
            while (http.IsListening)
            {
                var c = http.GetContext();
                var body = Encoding.UTF8.GetBytes("{\"country_code\":\"DE\",\"country_name\":\"Germany\"}");
                if (c.Request.Url.AbsolutePath == "/json/") c.Response.OutputStream.Write(body);
                else c.Response.StatusCode = 404;
                c.Response.Close();
            }
        });
        // Start launches once with no web address. The address is then set and Game.Start runs
        // again, so this second launch is the one that queries the local server.
        Start();
        Settings.WebAddress = address;
        Game.Start();
        Consent();
        // The country_name field of the response is what gets stored under "which_country".
        Assert.Equal("Germany", PlayerPrefs.GetString("which_country"));
        Assert.True(Shows("languages_panel"));
        Assert.False(Shows("main_menu_panel"));
        Do("tap main_menu language_selection_panel 5");
        Assert.Equal(5, PlayerPrefs.GetInt("language_selected"));
        Assert.False(Shows("languages_panel"));
        // The Play text matches the language-5 row of the theory below.
        Assert.Equal("\uFE90\uFECC\uFEDF", Text("Play_text"));
    }

    [Theory]
    [InlineData(1, "Play", "English")]
    [InlineData(2, "玩", "Chinese")]
    [InlineData(3, "Oyun", "Turkish")]
    [InlineData(4, "Играть", "Russian")]
    [InlineData(5, "\uFE90\uFECC\uFEDF", "Arabic")]
    [InlineData(6, "Jugar", "Spanish")]
    [InlineData(7, "Chơi", "Vietnamese")]
    [InlineData(8, "Bermain", "Indonesian")]
    [InlineData(9, "遊びます", "Japanese")]
    public void MenuTextsFollowTheLanguageChosenFromTheMenu(int language, string play, string name)
    {
        ToMenu();
        // language_change opens the language panel from the menu, rather than on first launch. The
        // number after the panel method is the language index.
        Do("tap main_menu language_change", "tap main_menu language_selection_panel " + language);
        Assert.Equal(play, Text("Play_text"));
        Assert.Equal("Sniper Strike (" + name + ")", Text("title"));
        // The flag label shows the language name, and the flag sprite is named after the index.
        Assert.Equal((name, "flag_" + language), (Text("language_flag"), Get<Image>("language_flag").sprite.name));
    }

    [Fact]
    public void MenuButtonsOpenTheirPanelsLinksAndCounters()
    {
        ToMenu();
        Assert.True(Shows("main_menu_panel"));
        Assert.False(Shows("languages_panel"));
        Do("tap main_menu play_btn_presssed");
        Assert.True(Shows("level_selection_panel"));
        // Opening level selection hides the rotating logo as well as the main menu.
        Assert.False(Shows("main_menu_panel") || Shows("logo"));
        Do("tap main_menu back_of_level_selection_pressed", "tap main_menu setting_btn_pressed");
        Assert.True(Shows("setting_menu_panel"));
        Do("tap main_menu back_of_setting_pressed", "tap main_menu store_open", "tap main_menu nec_open");
        // The store and the other panel open over the main menu, which stays shown.
        Assert.True(Shows("main_menu_panel") && Shows("store_panel") && Shows("nec_panel"));
        // These are the counters on fresh prefs. Select(Text) reads each label through the helper.
        Assert.Equal(new[] { "10", "2", "1", "0" }, new[] { "store_coins", "store_medic", "store_airstrike", "store_rocket" }.Select(Text));
        Do("tap store_panel assign_values");
        // The pack labels are filled only once assign_values has run.
        Assert.Equal(("500", "$14.99"), (Text("pack_coins_1"), Text("pack_price_5")));
        Do("tap main_menu rate_us_btn_pressed", "tap main_menu more_game_pressed", "tap main_menu open_more_games1", "tap main_menu privacy");
        const string developer = "https://play.google.com/store/apps/developer?id=Example+Studio";
        // The four taps open their links in tap order. The two more-games taps both open the same
        // developer page.
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.game", developer, developer, "https://privacy.studio.example/home" }, Application.OpenedUrls);
        Do("tap main_menu reward_some_coins");
        // Fresh prefs start at 10 coins and each reward adds 125, giving 10 + 125 = 135.
        Assert.Equal(135, PlayerPrefs.GetInt("total_coins"));
        Assert.True(Shows("some_coins_panel"));
    }

    [Fact]
    public void ExitAsksOnceRatesOrQuitsByTheStoredAnswer()
    {
        ToMenu();
        // -1 marks the rate question as not yet answered.
        PlayerPrefs.SetInt("yes_no_rate_us", -1);
        Do("tap main_menu exit_rate");
        Assert.True(Shows("want_to_rate"));
        Do("tap main_menu yes_or_no 1");
        Assert.Equal(1, PlayerPrefs.GetInt("yes_no_rate_us"));
        Assert.True(Shows("rate_us_panel") && !Shows("want_to_rate"));
        // Rating opens one link and does not quit. A later exit tap also does not quit while the
        // rate panel is up.
        Do("tap rate_us_panel rate_us_pressed", "tap main_menu exit_rate");
        Assert.Single(Application.OpenedUrls);
        Assert.False(Application.QuitCalled);
        Do("tap rate_us_panel close_main_menu_pressed");
        Assert.True(Application.QuitCalled);

        Relaunch();
        PlayerPrefs.SetInt("yes_no_rate_us", -1);
        // With the question unanswered, a second exit tap while it is showing quits without an
        // answer being given.
        Do("tap main_menu exit_rate", "tap main_menu exit_rate");
        Assert.True(Application.QuitCalled);
        Relaunch();
        Do("tap main_menu exit_rate", "tap main_menu yes_or_no 0");
        // Answering no stores 0 and quits.
        Assert.Equal(0, PlayerPrefs.GetInt("yes_no_rate_us"));
        Assert.True(Application.QuitCalled);
        Relaunch();
        // Once 0 is stored, exit quits at once and opens neither panel.
        Do("tap main_menu exit_rate");
        Assert.True(Application.QuitCalled);
        Assert.False(Shows("rate_us_panel") || Shows("want_to_rate"));
    }

    [Theory]
    [InlineData(5)]
    [InlineData(60)]
    public void LevelsAndMissionsOpenByTheUnlockedCount(int unlocked)
    {
        ToMenu();
        // The count is set before level selection opens so the panel reads it on opening.
        PlayerPrefs.SetInt("levels_unlocked", unlocked);
        Do("tap main_menu play_btn_presssed");
        for (int i = 1; i <= 60; i++)
            Assert.Equal((i <= unlocked, i > unlocked), (Shows("level_" + i), Shows("locked_" + i)));
        Assert.True(Shows("mission_unlocked_0"));
        // The second mission opens only when all 60 levels are unlocked.
        Assert.Equal(unlocked >= 60, Shows("mission_unlocked_1"));
        Assert.Equal(unlocked < 60, Shows("mission_locked_1"));
    }

    [Fact]
    public void UpgradesTakeCoinsToTheLastLevelAndTheEquippedWeaponSetsTheFigures()
    {
        ToMenu();
        // Three rewards give 10 + 3 × 125 = 385 coins before level 3 opens the weapon selection.
        Do("tap main_menu reward_some_coins", "tap main_menu reward_some_coins", "tap main_menu reward_some_coins",
            "tap main_menu play_btn_presssed", "tap main_menu level_btn_pressed 3");
        Assert.Equal(("385", "4X"), (Text("weapon_coins"), Text("zoom_level")));
        var price = Find("weapon_2_zoom").transform.Find("price").GetComponent<Text>();
        var bar = Find("weapon_2_zoom").transform.Find("level_bar").GetComponent<Image>();
        // The first zoom upgrade costs 100, and each level fills a fifth of the bar.
        Assert.Equal(("100", 0.2f), (price.text, bar.fillAmount));
        Do("tap weapon_2_zoom upgrade_pressed");
        // 385 - 100 = 285 coins remain; the next level costs 250 and the bar reaches 0.4.
        Assert.Equal(("250", 0.4f, "285"), (price.text, bar.fillAmount, Text("weapon_coins")));
        Do("tap weapon_2_zoom upgrade_pressed");
        // 285 - 250 = 35 coins remain. At a fill of 0.6 the zoom is maxed: the price reads
        // UPGRADED and the upgrade button is hidden.
        Assert.Equal(("UPGRADED", 0.6f, "35"), (price.text, bar.fillAmount, Text("weapon_coins")));
        Assert.False(Find("weapon_2_zoom").transform.Find("upgrade_button").gameObject.activeSelf);
        Do("tap weapon_2_clip upgrade_pressed");
        Assert.True(Shows("not_enough_coins"));
        // With 35 coins the clip upgrade fails, leaving both the coins and clip level 1 unchanged.
        Assert.Equal((35, 1), (PlayerPrefs.GetInt("total_coins"), PlayerPrefs.GetInt("weapon_2_clip")));
        // The weapon is equipped before quitting so the relaunch reads it from prefs.
        Do("tap Weapon_Selection equip_weapon 2", "quit");

        Relaunch();
        // On launch the game logs the equipped weapon's figures through Debug.
        foreach (var line in new[] { "Weapon no = 2", "clip size = 10", "damage = 50", "zoom = 0.8" }) Assert.Contains(line, Debug.Lines);
        Do("press next scene", "wait 0.1");
        Assert.Equal("test_weapon_selection", SceneManager.GetActiveScene().name);
        Do("press load_prev scene", "wait 0.1", "press select_weapon_selection", "wait 0.1");
        Assert.Equal("weapon_selection", SceneManager.GetActiveScene().name);
        // After the two zoom upgrades, the weapon scene shows 8X where the menu first showed 4X.
        Assert.Equal("8X", Text("zoom_level"));
        Assert.DoesNotContain("next scene", GUI.Drawn);
    }

    [Fact]
    public void PlayLoadsTheChosenLevelAndNextComesBackToLevelSelection()
    {
        ToMenu();
        Do("tap main_menu play_btn_presssed", "tap main_menu level_btn_pressed 8");
        Assert.True(Shows("Weapon_Selection"));
        Do("tap Weapon_Selection play_pressed");
        // The tip shown is one of the show_random_texts entries.
        Assert.Contains(Text("tip"), Get<show_random_texts>("tip").texts);
        var loading = Get<Text>("loading_string");
        var percent = Get<Text>("percentage");
        var percents = new List<string>();
        var dots = new List<string>();
        // Samples every 0.02 seconds until the scene leaves main_menu, capped at 100 samples (2
        // seconds).
        for (int i = 0; i < 100 && SceneManager.GetActiveScene().name == "main_menu"; i++)
        {
            percents.Add(percent.text);
            dots.Add(loading.text);
            Do("wait 0.02");
        }
        // Distinct keeps first-seen order, so this also checks the order of the steps.
        Assert.Equal(new[] { "0%", "33%", "66%", "99%", "Done" }, percents.Distinct());
        Assert.Equal(new[] { "LOADING", "LOADING .", "LOADING .." }, dots.Distinct());
        Assert.Equal("level", SceneManager.GetActiveScene().name);
        Assert.Equal(8, GameManager.level_no);

        // The success panel's next button (its handler is on ingamegui); winning is the level's job.
        Do("tap ingamegui next_button_pressed", "wait 1");
        Assert.Equal("main_menu", SceneManager.GetActiveScene().name);
        // Next returns straight to level selection with the main menu hidden and no weapon
        // selection requested.
        Assert.True(Shows("level_selection_panel"));
        Assert.False(Shows("main_menu_panel") || GameManager1.make_weapon_selection);
        // Next advances the level number from 8 to 9.
        Assert.Equal(9, GameManager.level_no);
    }
}
