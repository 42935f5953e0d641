// Level jobs: waves, winning and losing, the in-game panels, consumables and sound, each played
// from the program's start through the host's level scene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class LevelTests
{
    /// <summary>
    /// All soldiers tagged enemy_soldier, alive ones only, since killed ones are tagged
    /// dead_soldier.
    /// </summary>
    static GameObject[] Soldiers() => GameObject.FindGameObjectsWithTag("enemy_soldier");

    /// <summary>Shoots the soldiers one by one, in the head, until the level ends.</summary>
    static void ShootAll()
    {
        // At most 20 rounds, stopping once no soldier(Clone) shows.
        for (int i = 0; i < 20 && Shows("soldier(Clone)"); i++)
            Do("aim head", "hold fire_button 0.5", "wait 5");
    }

    /// <summary>Soldier i, brought at start position i, walks route i, whose waypoints lie
    /// between x = -14 + 10 i and -6 + 10 i.</summary>
    static void EachOnItsOwnRoute()
    {
        // Sorting by x matches the i-th soldier to the i-th route: i = 0 gives -14 to -6, i = 1
        // gives -4 to 4, i = 2 gives 6 to 14, each range widened by 0.01.
        var xs = Soldiers().Select(s => s.transform.position.x).OrderBy(x => x).ToList();
        Assert.Equal(3, xs.Count);
        for (int i = 0; i < 3; i++) Assert.InRange(xs[i], -14.01f + 10 * i, -5.99f + 10 * i);
    }

    [Fact]
    public void WavesComeAtTheStartPositionsEachSoldierOnItsOwnRoute()
    {
        ToLevel(8);
        Assert.Equal("100", Text("health_value"));
        Assert.Equal("0", Text("enemies_killed"));
        Do("wait 3");
        EachOnItsOwnRoute();
        // The air strike kills all three of the first wave; the next wave arrives three seconds
        // later.
        Do("tap ingamegui air_strike_pressed", "wait 3");
        Assert.Equal("3", Text("enemies_killed"));
        Do("wait 3");
        EachOnItsOwnRoute();
    }

    static void StrikeUntilWon()
    {
        // At most five strikes, six seconds apart, stopping at the success panel.
        for (int i = 0; i < 5 && !Shows("level_success_panel"); i++) Do("tap ingamegui air_strike_pressed", "wait 6");
    }

    [Fact]
    public void VehicleLevelAddsItsHeliAndHumveeToTheRocketsAndPaysForThem()
    {
        ToMenu();
        PlayerPrefs.SetInt("saved_missiles", 2);
        PlayerPrefs.SetInt("air_strike_count", 5);
        Play(15);
        // Two stored rockets plus one for the heli and one for the humvee give 4.
        Assert.Equal(4, enemy_spawner.max_rockets);
        Do("tap ingamegui switch_gun", "aim heli(Clone)", "hold fire_button 0.1", "wait 2", "aim humvee(Clone)", "hold fire_button 0.1", "wait 2");
        // Two rockets used, two left.
        Assert.Equal("2", Text("rocket_count"));
        StrikeUntilWon();
        int kills = int.Parse(Text("enemies_killed_total")), coins = int.Parse(Text("total_coins"));
        // Doubled pay at 3 to 5 coins a kill plus 5 and 10; e.g. 6 kills at 4 gives 2 × (24 + 15)
        // = 78.
        Assert.Contains(coins, new[] { 3, 4, 5 }.Select(r => 2 * (kills * r + 5 + 10)));
    }

    [Fact]
    public void WinningANewLevelPaysDoubleWithHeadShotsAndUnlocksTheNext()
    {
        ToLevel(8);
        ShootAll();
        Do("wait 2");
        Assert.True(Shows("level_success_panel"));
        Assert.False(Shows("ingame_panel"));
        Assert.Equal("6", Text("enemies_killed_total"));
        int heads = int.Parse(Text("headshots")), coins = int.Parse(Text("total_coins"));
        // The kill loop shoots at the head, so every one of the 6 kills is expected to be a head
        // shot.
        Assert.True(heads >= 6);
        // After 5 coins a head shot, the rest is 6 kills at 3, 4 or 5 coins each, doubled: 36, 48
        // or 60.
        Assert.Contains(coins - 5 * heads, new[] { 36, 48, 60 });
        // The win is added to the 10 coins seeded on a first launch.
        Assert.Equal(10 + coins, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
    }

    [Theory]
    [InlineData(19, 9, 2, 5, 10)]   // the ninth won: doubled; three strikes used, three given
    [InlineData(8, 10, 1, 3, 10)]   // a level won before: single pay, nothing unlocked
    public void WinningByAirStrikes(int level, int unlocked, int pay, int strikes_after, int unlocked_after)
    {
        ToMenu();
        PlayerPrefs.SetInt("levels_unlocked", unlocked);
        PlayerPrefs.SetInt("air_strike_count", 5);
        Play(level);
        StrikeUntilWon();
        int kills = int.Parse(Text("enemies_killed_total")), coins = int.Parse(Text("total_coins"));
        // Each kill pays 3 to 5 coins, times 2 on a newly won level or 1 on a replay.
        Assert.Contains(coins, new[] { 3, 4, 5 }.Select(r => kills * r * pay));
        Assert.Equal(strikes_after, PlayerPrefs.GetInt("air_strike_count"));
        Assert.Equal(unlocked_after, PlayerPrefs.GetInt("levels_unlocked"));
    }

    static void WaitForHealthAtMost(int health)
    {
        // Polls every half second, up to 100 seconds.
        for (int i = 0; i < 200 && int.Parse(Text("health_value")) > health; i++) Do("wait 0.5");
    }

    [Fact]
    public void ShotDownThePlayerSeesRedHealthOneMedicTutorialAndFailsOnce()
    {
        ToLevel(8);
        Do("tap ingamegui health_changes -30");
        // health_changes with -30 shows armour 30 and leaves health at 100.
        Assert.Equal("30", Text("armour_value"));
        Assert.Equal("100", Text("health_value"));
        Do("aim soldier(Clone)", "hold fire_button 0.02");   // a soldier hit turns on the player
        WaitForHealthAtMost(20);
        Assert.False(Shows("armour"));
        // At 20 or less the armour is gone and the bar turns red, with the medic tutorial and
        // glimmer on.
        Assert.Equal("red_bar", Get<Image>("health_bar").sprite.name);
        Assert.True(Shows("medikit_tutorial") && Shows("medic_glimmer"));
        Do("tap ingamegui medi_kit_pressed");
        Assert.Equal("100", Text("health_value"));
        Assert.Equal("blue_bar", Get<Image>("health_bar").sprite.name);
        // The medic kit restores 100, turns the bar blue again, and lowers the count from 2 to 1,
        // both shown and stored.
        Assert.Equal("1", Text("medic_kits"));
        Assert.Equal(1, PlayerPrefs.GetInt("medic_pack_count"));
        Assert.False(Shows("medic_glimmer"));
        WaitForHealthAtMost(20);
        // The glimmer does not return on the second fall to 20.
        Assert.False(Shows("medic_glimmer"));
        for (int i = 0; i < 60 && !Shows("level_fail_panel"); i++) Do("wait 0.5");
        Assert.False(Shows("ingame_panel") || Shows("level_success_panel"));
        int ads = InGameGUI.ads_counter;
        Do("tap ingamegui game_lost_called", "wait 2");
        // A second game_lost_called does not raise the ads counter, and the mode stays at 2.
        Assert.Equal(ads, InGameGUI.ads_counter);
        Assert.Equal(2, Get<InGameGUI>("ingamegui").Mode);
    }

    [Fact]
    public void FailingRouteWaypointEndsTheLevelWithoutCoins()
    {
        ToLevel(8);
        Do("tap ingamegui game_lost_called", "wait 2");   // as bird_movement sends it
        Assert.True(Shows("level_fail_panel"));
        Assert.False(Shows("ingame_panel"));
        Assert.Equal(2, Get<InGameGUI>("ingamegui").Mode);
        // A lost level keeps the 10 coins seeded on a first launch.
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeGoesOn()
    {
        ToLevel(8);
        Do("tap ingamegui paused_btn_pressed");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("pause_panel"));
        Assert.False(Shows("ingame_panel"));
        var at = Soldiers().Select(s => s.transform.position).ToList();
        Do("wait 2");
        // While the time scale is 0, two seconds of waiting move no soldier.
        Assert.Equal(at, Soldiers().Select(s => s.transform.position));
        Do("tap ingamegui resume_pressed");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shows("ingame_panel"));
        Assert.False(Shows("pause_panel"));
    }

    [Fact]
    public void RestartStartsFromNoKillsNextOpensLevelSelectionHomeTheMenu()
    {
        ToLevel(1);
        Do("wait 2");
        Assert.True(Shows("building_tutorial"));
        Do("tap ingamegui tut_ok_Pressed ok_button");
        // Tapping ok sends the tutorial's animator to the go_back state.
        Assert.True(Get<Animator>("building_tutorial").GetCurrentAnimatorStateInfo(0).IsName("go_back"));
        Do("tap ingamegui air_strike_pressed", "wait 4");
        Assert.NotEqual("0", Text("enemies_killed"));
        Do("tap ingamegui restart_btn_pressed");
        Assert.True(Shows("loading_panel"));
        Do("wait 8");
        Assert.Equal("level", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("0", Text("enemies_killed"));
        // The restarted level starts with no kills and without the building tutorial.
        Assert.False(Shows("building_tutorial"));
        Do("tap ingamegui next_button_pressed", "wait 8");
        Assert.Equal(2, GameManager.level_no);
        Assert.True(Shows("level_selection_panel"));
        Do("tap main_menu level_btn_pressed 2", "tap Weapon_Selection play_pressed", "wait 4");
        Assert.True(Shows("tank_tutorial"));
        Do("tap ingamegui home_btn_pressed", "wait 8");
        Assert.True(Shows("main_menu_panel"));
    }

    [Fact]
    public void RocketLauncherCountsItsRocketsDownToOutOfRockets()
    {
        ToMenu();
        PlayerPrefs.SetInt("saved_missiles", 1);
        Play(8);
        Do("tap ingamegui switch_gun");
        Assert.Equal("rocket", Get<Image>("switch_gun_button").sprite.name);
        Assert.True(Shows("rocket_launcher"));
        Assert.Equal("1", Text("rocket_count"));
        Do("aim soldier(Clone)", "hold fire_button 0.1");
        Assert.Equal("0", Text("rocket_count"));
        // The rocket count is stored as 0 as well as shown.
        Assert.Equal(0, PlayerPrefs.GetInt("rocket_count"));
        Assert.True(Shows("out_of_rockets"));
        Do("tap ingamegui switch_gun");
        Assert.Equal("gunner", Get<Image>("switch_gun_button").sprite.name);
        // Switching back shows the gunner icon and hides all rocket panels.
        Assert.False(Shows("out_of_rockets") || Shows("rockets_left") || Shows("rocket_launcher"));
    }

    [Fact]
    public void AirStrikeJetFliesPastKillingEverySoldierThenTheStoreOpens()
    {
        ToLevel(8);
        Do("tap ingamegui air_strike_pressed");
        var jet = Find("jet(Clone)").transform;
        float from = jet.position.x;
        Assert.Equal("0", Text("air_strikes"));
        // The strike uses the only air strike, shown and stored as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("air_strike_count"));
        Do("wait 3");
        Assert.Equal("3", Text("enemies_killed"));
        // After three seconds the jet is on the far side of x = 0 from where it began.
        Assert.True(Math.Sign(jet.position.x) == -Math.Sign(from));
        Do("tap ingamegui air_strike_pressed");
        // A strike with none left opens the store over the level; its ok brings the level back.
        Assert.True(Shows("store_panel"));
        Assert.False(Shows("ingame_panel"));
        Do("tap store_panel ok_pressed");
        Assert.True(Shows("ingame_panel"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LevelSoundsPlayUnlessMutedInTheSettings(bool muted)
    {
        ToMenu();
        // Music and sound are toggled off in the settings before the level starts.
        if (muted) Do("tap main_menu setting_btn_pressed", "tap main_menu music_clicked music_button", "tap main_menu sound_clicked sound_button", "tap main_menu back_of_setting_pressed");
        Play(8);
        Printed("show"); // the menu's sounds
        Do("tap ingamegui air_strike_pressed", "wait 3", "tap ingamegui paused_btn_pressed");
        var shown = Printed("show").Split('\n').Select(l => l.Trim()).ToList();
        Assert.Contains("music: track_0" + (muted ? " (muted)" : ""), shown);
        // Substring(7) drops the seven characters of "sounds:"; the rest is split on commas,
        // trimmed, and empty entries are dropped.
        var sounds = shown.Single(l => l.StartsWith("sounds:")).Substring(7).Split(',', System.StringSplitOptions.TrimEntries | System.StringSplitOptions.RemoveEmptyEntries);
        if (muted) Assert.Empty(sounds);
        else Assert.Equal(new[] { "request_air_support", "enemy_die", "you_spotted", "click" }, sounds.Distinct());
        // The click sound, from the pause tap, is played exactly once.
        if (!muted) Assert.Single(sounds, "click");
    }
}
