// Ads, banners, purchases and rewards, share and rate, played from the program's start.
using System.Linq;
using Billing;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Player;

public class AdsTests
{
    const string Store = "https://play.google.com/store/apps/details?id=";

    /// <summary>The lines the ad services print for the ads they show while the commands run.</summary>
    static string[] AdsShown(params string[] commands) =>
        Printed(commands).Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("[") && !l.StartsWith("[Billing]") && !l.StartsWith("[Unity Ads] banner")).ToArray();

    /// <summary>
    /// Purchases made while these commands run are answered as paid. The finally block puts back
    /// the refusing answer even if a command throws, so later steps and other tests see unpaid
    /// purchases again, as the unpaid tap on remove_adds in the test below relies on.
    /// </summary>
    static void Paid(params string[] commands)
    {
        BillingService.Answer = id => true;
        try { Do(commands); }
        finally { BillingService.Answer = id => false; }
    }

    /// <summary>Plays the level on until it is won.</summary>
    static void Win()
    {
        // At most 100 rounds are played. Each round aims at a humvee clone while one is shown,
        // otherwise at a soldier clone, then holds the fire button for 1. The assertion after the
        // loop fails if 100 rounds did not win.
        for (int i = 0; i < 100 && !Shows("level_success_panel"); i++)
            Do("aim " + (Shows("humvee(Clone)") ? "humvee(Clone)" : "soldier(Clone)"), "hold fire_button 1");
        Assert.True(Shows("level_success_panel"));
    }

    [Fact]
    public void TheAdButtonShowsTheReadyUnityAdOutsideTestMode()
    {
        ToMenu();
        Assert.Contains("Show Ad", GUI.Drawn);
        Assert.Equal(new[] { "[Unity Ads] video" }, AdsShown("press Show Ad"));
        Do("wait 0.1");
        Assert.Contains("Waiting...", GUI.Drawn);
    }

    [Fact]
    public void EachPauseShowsAnAdFromTheFirstNetworkThatStillHasOne()
    {
        ToMenu(debugBuild: true);
        Play(8);
        // Two rounds are played with a 2 second wait between them. In each round, the five ads
        // listed must come out one per pause and resume in exactly this order, and a sixth pause
        // must show none. The second round proves that every network has an ad again after the
        // wait.
        for (int round = 0; round < 2; round++, Do("wait 2")) // each network has its next ad two seconds after a show
        {
            foreach (var ad in new[] { "[Unity Ads] video (test mode)", "[Audience Network] interstitial YOUR_FB_INTERSTITIAL_PLACEMENT_ID",
                "[Audience Network] interstitial YOUR_FB_FILL_PLACEMENT_ID", "[Chartboost] interstitial Default", "[Chartboost] interstitial Startup" })
                Assert.Equal(ad, Assert.Single(AdsShown("tap ingamegui paused_btn_pressed", "tap ingamegui resume_pressed")));
            Assert.Empty(AdsShown("tap ingamegui paused_btn_pressed", "tap ingamegui resume_pressed")); // the end of the list
        }
    }

    [Fact]
    public void PaidRemoveAdsEndsAdsBannersAndPromosAlsoAfterARestart()
    {
        Start(debugBuild: true);
        // The banner line is printed only once consent is tapped and 7 seconds have passed.
        Assert.Contains("[Unity Ads] banner banner", Printed("tap preloading yes_consent 1", "wait 7"));
        Do("tap main_menu language_selection_panel 1");
        Assert.True(Advertisement.Banner.isShowing);
        Assert.True(Shows("promo_button"));
        Assert.True(purchase_succeeded.should_show_ads);
        Assert.Equal(0, PlayerPrefs.GetInt("ads_bought"));

        Do("tap main_menu remove_adds");
        Assert.True(Advertisement.Banner.isShowing);
        Assert.Equal(0, PlayerPrefs.GetInt("ads_removed"));

        // Only the paid tap on remove_adds removes the banner and sets ads_bought; the unpaid tap
        // just before it changed neither.
        Paid("tap main_menu remove_adds");
        Assert.False(Advertisement.Banner.isShowing);
        Assert.False(purchase_succeeded.should_show_ads);
        Assert.Equal(1, PlayerPrefs.GetInt("ads_bought"));
        Do("tap main_menu setting_btn_pressed", "tap main_menu back_of_setting_pressed");
        Assert.False(Shows("promo_button"));
        Assert.False(Shows("remove_ads_button"));

        Do("quit");
        Start(keepPrefs: true, debugBuild: true); // a new run: only the stored key says ads are removed
        Do("wait 7");
        Assert.False(purchase_succeeded.should_show_ads);
        Assert.False(Advertisement.Banner.isShowing);
        Assert.False(Shows("promo_button"));
        Play(8);
        Assert.Empty(AdsShown("tap ingamegui paused_btn_pressed"));
        Assert.False(Advertisement.Banner.isShowing);
    }

    [Fact]
    public void AWatchedVideoDoublesTheCoinsOfAWonLevel()
    {
        ToLevel(8);
        Win();
        Assert.True(Shows("double_coins_button"));
        // coins is the stored total before the video and won is the level's coin text. Doubling
        // adds won once more to the stored total while the text shows twice won: with won 50, the
        // total rises by 50 and doubled_coins reads 100.
        int coins = PlayerPrefs.GetInt("total_coins"), won = int.Parse(Get<Text>("total_coins").text);
        Assert.Equal(new[] { "[Chartboost] rewarded video Default" }, AdsShown("tap double_coins_button double_coins_pressed"));
        Assert.False(Shows("double_coins_button"));
        Assert.True(Shows("doubled_panel"));
        Assert.Equal(coins + won, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal((2 * won).ToString(), Get<Text>("doubled_coins").text);
        Do("wait 1");
        Assert.False(Shows("rate_us_panel"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AWatchedVideoForCoinsGives125InTheMenuOrTheLevel(int scene)
    {
        // Scene 1 opens the coin offer from the main menu and scene 2 from level 8. The same
        // double_coins_pressed tap on nec_coins must add 125 either way and close the offer.
        if (scene == 1) { ToMenu(); Do("tap main_menu nec_open"); }
        else { ToLevel(8); Do("tap ingamegui coins_add_pressed"); }
        int coins = PlayerPrefs.GetInt("total_coins");
        Do("tap nec_coins double_coins_pressed");
        Assert.Equal(coins + 125, PlayerPrefs.GetInt("total_coins"));
        Assert.True(Shows("some_coins_panel"));
        Assert.False(Shows("nec_coins"));
    }

    [Fact]
    public void CustomBannersShowOneOrCycleOpenTheirStorePagesAndCloseWhenAdsAreRemoved()
    {
        ToMenu();
        Assert.False(Advertisement.Banner.isShowing);
        Assert.False(Shows("promo_button"));
        Assert.True(Shows("remove_ads_button"));
        Do("tap custom_banner on_btn_banner", "tap custom_banner_timer on_btn_banner", "wait 2.9");
        // At 2.9 seconds exactly one of banner_0 to banner_2 is shown and no timed banner is shown
        // yet. By 3.1 seconds timed_banner_0 appears, and by 6.1 seconds timed_banner_1 has
        // replaced it.
        Assert.Single(Enumerable.Range(0, 3), i => Shows("banner_" + i));
        Assert.DoesNotContain(Enumerable.Range(0, 3), i => Shows("timed_banner_" + i));
        Do("wait 0.2");
        Assert.True(Shows("timed_banner_0"));
        Do("wait 3");
        Assert.True(Shows("timed_banner_1"));
        Assert.False(Shows("timed_banner_0"));
        Do("tap custom_banner open_link com.example.sniper2", "tap custom_ad_static open_link");
        // The static ad's store id depends on the game name text: Sniper Strike 2 opens
        // com.example.sniper2, any other name opens com.example.commando.
        string game = Get<Text>("game_name").text == "Sniper Strike 2" ? "sniper2" : "commando";
        // TakeLast(2) checks only the two links opened by these taps, so any URL opened earlier in
        // the run does not matter.
        Assert.Equal(new[] { Store + "com.example.sniper2", Store + "com.example." + game }, Application.OpenedUrls.TakeLast(2));
        Paid("tap main_menu remove_adds", "wait 3");
        Assert.DoesNotContain(Enumerable.Range(0, 3), i => Shows("banner_" + i) || Shows("timed_banner_" + i));
    }

    [Fact]
    public void ThePromoPanelsTakeTurnsAndTheSettingsAdShowsOne()
    {
        ToMenu();
        // Single fails unless exactly one promo panel shows. After a visit to the mission screen
        // the next index must show, wrapping modulo 3, so promo 2 is followed by promo 0.
        int first = Enumerable.Range(0, 3).Single(i => Shows("promo_game_" + i));
        Do("tap main_menu play_btn_presssed", "tap main_menu back_of_mission_pressed");
        Assert.True(Shows("promo_game_" + (first + 1) % 3));
        Do("tap main_menu setting_btn_pressed");
        Assert.Single(Enumerable.Range(0, 2), i => Shows("ad_" + i));
    }

    [Fact]
    public void ACoinPackAddsItsCoinsOnlyWhenPaid()
    {
        ToMenu();
        Do("tap main_menu store_open");
        // The unpaid tap on pack one leaves the total at 10. The paid fifth pack adds its 12000:
        // 10 + 12000 = 12010, which both the store and the menu coin texts must show.
        Assert.Equal(("12000", "$14.99"), (Text("pack_coins_5"), Text("pack_price_5")));
        Do("tap store_panel buy_coins_pack_one");
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
        Paid("tap store_panel buy_coins_pack_fifth");
        Assert.Equal(12010, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal("12010", Get<Text>("store_coins").text);
        Assert.Equal("12010", Get<Text>("coins").text);
    }

    [Fact]
    public void SharingHandsOnTheStoreLinkAndTheRatePanelFollowsEveryThirdLevelWonUntilRated()
    {
        ToMenu();
        Do("tap main_menu share_game");
        string share = "https://www.facebook.com/sharer/sharer.php?u=" + Store + "com.example.game";
        Assert.Equal(share, Application.OpenedUrls.Last());
        Play(6);
        Win();
        // The rate panel is not shown at the moment of the win; it appears only after the 1 second
        // wait.
        Assert.False(Shows("rate_us_panel"));
        Do("wait 1");
        Assert.True(Shows("rate_us_panel"));
        int coins = PlayerPrefs.GetInt("total_coins"), won = int.Parse(Get<Text>("total_coins").text);
        Do("tap ingamegui share_game");
        Assert.Equal(share, Application.OpenedUrls.Last());
        // Sharing from the won level adds 100 both to the stored total and to the level's shown
        // coin count.
        Assert.Equal(coins + 100, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal((won + 100).ToString(), Get<Text>("total_coins").text);
        Assert.True(Shows("share_added_coins"));
        Do("tap rate_us_panel rate_us_ingame_pressed");
        Assert.Equal(Store + "com.example.game", Application.OpenedUrls.Last());
        // Tapping rate opens the store page, stores rate_us_pressed as 1 and closes the panel.
        Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
        Assert.False(Shows("rate_us_panel"));
        Do("tap ingamegui home_btn_pressed", "wait 3");
        Play(6);
        Win();
        Do("wait 1");
        // Once rated, winning level 6 again and waiting the same 1 second no longer brings up the
        // rate panel.
        Assert.False(Shows("rate_us_panel"));
    }
}
