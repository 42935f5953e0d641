// Combat, played from the program's start in the level the host builds: the player's gun, soldiers
// on foot and the other soldiers, vehicles, explosions and the kill effect.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class CombatTests
{
    /// <summary>
    /// A soldier's health as the fill amount, 0 to 1, of the health_display bar in its children.
    /// </summary>
    static float Health(GameObject soldier) => soldier.GetComponentInChildren<health_display>().bar.fillAmount;
    /// <summary>
    /// Counts Transforms whose object has exactly this name, e.g. spawned effects named with
    /// "(Clone)".
    /// </summary>
    static int Count(string name) => Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);
    static string PlayerHealth => Text("health_value");
    static GameObject[] Soldiers => GameObject.FindGameObjectsWithTag("enemy_soldier");
    /// <summary>
    /// A soldier counts as attacking while its enemy_attacking_1 component is enabled.
    /// </summary>
    static bool Attacking(GameObject soldier) => soldier.GetComponent<enemy_attacking_1>().enabled;

    [Fact]
    public void FireButtonShootsWhatTheCentreAimsAtWithTheWeaponsDamage()
    {
        ToLevel(8);
        var head = Find("head");
        Do("aim head", "hold fire_button 0.1", "wait 0.2");
        // One bullet takes ist_damage percent off a full bar, e.g. 25 damage leaves 0.75; compared
        // to 3 decimal places.
        Assert.Equal(1 - game_data.Instance.ist_damage / 100f, Health(head.transform.parent.gameObject), 3);
        Assert.Equal(1, Gun.head_shot_count);
        Do("hold fire_button 3");
        // Three seconds of fire kill the soldier, whose tag becomes dead_soldier.
        Assert.Equal("dead_soldier", head.transform.parent.tag);
        var alive = Gun.head_shot_count;
        Do("aim head", "hold fire_button 1"); // at the head of the soldier lying dead
        // Hitting a dead soldier's head adds no head shot.
        Assert.Equal(alive, Gun.head_shot_count);
    }

    [Fact]
    public void GunReloadsAfterAClipOfGameDataSize()
    {
        ToLevel(8);
        Do("aim wander_0", "hold fire_button 2.5");
        // In 2.5 seconds of held fire, exactly one clip of shots is fired before the reload stops
        // it, each shot heard as a wood_hit.
        Assert.Equal(game_data.Instance.ist_clip_size, Get<AudioSource>("interactive_sound").Played.Count(c => c.name == "wood_hit"));
    }

    [Theory]
    [InlineData(8, "lake", "splash(Clone)")]
    [InlineData(8, "wander_0", "sand_puff(Clone)")]
    [InlineData(8, "crate", "splinters(Clone)")]
    [InlineData(5, "heli(Clone)", "bullet_hole(Clone)")]
    public void BulletShowsTheEffectOfWhatItHits(int level, string target, string effect)
    {
        ToLevel(level);
        Do("aim " + target, "hold fire_button 0.1", "wait 0.5");
        // Exactly one effect of the expected kind appears for the single bullet.
        Assert.Equal(1, Count(effect));
    }

    [Fact]
    public void RocketKillsSoldiersNearItsHitHurtsThoseFurtherAndIsCounted()
    {
        ToLevel(15);
        Do("tap ingamegui switch_gun", "aim wander_4", "hold fire_button 0.1", "wait 0.3");
        Assert.True(Shows("rocket_launcher"));
        Assert.Equal(2, GameManager.soldier_killed);
        // Two of the four soldiers are killed, two more at half health, and the last two are
        // untouched.
        Assert.Equal(new[] { 0.5f, 0.5f, 1, 1 }, Soldiers.Select(Health).OrderBy(h => h));
        Assert.Equal("1", Get<Text>("rocket_count").text);
        // After 1.5 seconds the launcher fires its last rocket, leaving none and showing the
        // out-of-rockets sign.
        Do("wait 1.5", "hold fire_button 0.1");
        Assert.Equal("0", Get<Text>("rocket_count").text);
        Assert.True(Shows("out_of_rockets"));
    }

    [Fact]
    public void DragTurnsTheViewButTheZoomSlidersFingerOnlyZooms()
    {
        ToLevel(8);
        var player = Find("Player").transform;
        Do("drag screen 100 0");
        Assert.Equal(5, player.eulerAngles.y, 3); // 0.1 degree a pixel times the sensitivity 0.5 stored on a first launch
        Do("drag zoom_slider 0 -200");
        // A drag that starts on the zoom slider leaves the view angle where the first drag put it.
        Assert.Equal(5, player.eulerAngles.y, 3);
        Assert.Equal(24, Camera.main.fieldOfView, 3); // 60 at half the way to game_data's 4x zoom
        // a second drag on the slider, lower down: from 200 to 150 is a quarter of its own start
        Get<radial_slider_zoom>("zoom_slider").OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
        // Three one-frame steps of a single touch: it begins at height 200, moves to 150, then
        // ends.
        foreach (var (y, phase) in new[] { (200, TouchPhase.Began), (150, TouchPhase.Moved), (150, TouchPhase.Ended) })
        {
            Input.SetTouch(0, new Vector2(Screen.width / 2f, y), phase);
            Do("wait 0.0167");
        }
        // A quarter of 4x zoom's span of 3 gives 1 + 0.75 = 1.75, so the view is 60 / 1.75, about
        // 34.29; the 24 above is 60 / 2.5, half the span.
        Assert.Equal(60 / 1.75f, Camera.main.fieldOfView, 3);
    }

    [Fact]
    public void ShotSoldierReactsRunsToCoverAndFiresAtThePlayer()
    {
        ToLevel(8);
        var soldier = Find("soldier(Clone)");
        Do("aim soldier(Clone)", "hold fire_button 0.1", "wait 7");
        Assert.True(Attacking(soldier));
        // The shot soldier ends within 0.2 of one of the cover points listed in dest_pos.
        Assert.Contains(Get<dest_positions>("dest_pos").dest_pos, c => Vector3.Distance(c.position, soldier.transform.position) <= 0.2f);
        // The health text leaves 100 once the soldier fires at the player.
        Assert.NotEqual("100", PlayerHealth);
    }

    [Fact]
    public void KilledSoldierIsCountedAndRemovedAndItsBuildingSendsAnother()
    {
        ToLevel(11);
        Do("wait 1.5");
        var soldier = Find("building_soldier(Clone)");
        // Aimed again before the second shot, since the soldier can move between shots.
        Do("aim building_soldier(Clone)", "hold fire_button 0.1", "wait 0.1", "aim building_soldier(Clone)", "hold fire_button 0.1", "wait 0.1");
        Assert.Equal("dead_soldier", soldier.tag);
        Assert.Equal("1", Get<Text>("enemies_killed").text);
        // The dead soldier's arrow is turned off and its bar is empty.
        Assert.False(soldier.transform.Find("arrow").gameObject.activeSelf);
        Assert.Equal(0, Health(soldier));
        Do("wait 2.1");
        // A new building soldier appears 2.1 seconds after the kill.
        Assert.Contains(Soldiers, s => s.name == "building_soldier(Clone)");
        Do("wait 3");
        // A UnityEngine.Object compares equal to null once it is destroyed, so this checks that
        // the dead soldier was removed.
        Assert.True(soldier == null);
    }

    [Fact]
    public void AlertedBuildingSoldierRunsToAFiringPositionAndFires()
    {
        ToLevel(11);
        Do("wait 1.5", "aim barrel_1", "hold fire_button 0.1", "wait 16");
        // Debug.Lines holds what the program logged; a "print for fire" line appears within 16
        // seconds of shooting the barrel.
        Assert.Contains(Debug.Lines, l => l.StartsWith("print for fire"));
        Do("wait 160"); // cover to cover, pillars among them, and it stands still at none
        // Lines already logged are skipped, so only a new fire after the long run counts.
        int lines = Debug.Lines.Count;
        Do("wait 15");
        Assert.Contains(Debug.Lines.Skip(lines), l => l.StartsWith("print for fire"));
    }

    [Fact]
    public void BuildingSoldierFiresFromEachPillarItRunsTo()
    {
        ToLevel(11);
        var covers = Get<dest_positions>("dest_pos").dest_pos;
        // Every cover becomes a pillar and none a blocker.
        foreach (var cover in covers) { var t = cover.GetComponent<target_properties>(); t.is_blocker = false; t.is_pillar = true; }
        // A fixed random seed makes the soldier's choice of route the same on every run.
        Random.InitState(1);
        Do("wait 1.5", "aim barrel_1", "hold fire_button 0.1");
        var soldier = Find("building_soldier(Clone)");
        var anim = soldier.GetComponentInChildren<Animator>();
        var firedAt = new HashSet<Transform>();
        // 1500 steps of about a sixtieth of a second, roughly 25 seconds.
        for (int i = 0; i < 60 * 25; i++)
        {
            Do("wait 0.0167");
            if (anim.GetCurrentAnimatorStateInfo(0).IsTag("firing_stand_tag"))
                firedAt.UnionWith(covers.Where(c => Vector3.Distance(c.position, soldier.transform.position) < 3));
        }
        Assert.True(firedAt.Count >= 2);
    }

    [Fact]
    public void WanderingPositionsAreHandedOutLockedAndFreedByIndex()
    {
        ToLevel(11);
        Do("wait 2.5");
        var distributor = Get<position_distributor>("dest_wand");
        var locked = distributor.pos_free_lock_wand;
        for (int i = 0; i < locked.Length; i++) locked[i] = true;
        // every position taken, the asking soldier's own among them
        Assert.True(Task.Run(() => distributor.get_random_position(Get<enemy_movement1>("building_soldier(Clone)"), 5)).Wait(2000));
        // That call leaves every position locked.
        Assert.All(locked, Assert.True);
        distributor.release_wand_pos(5);
        // Releasing index 5 frees only that position.
        Assert.False(locked[5]);
        distributor.get_random_pos_2(Get<enemy_movement2>("soldier(Clone)"), -1);
        // get_random_pos_2 with -1 takes a free position, and 5 is the only one, so all are locked
        // again.
        Assert.All(locked, Assert.True);
    }

    [Theory]
    [InlineData("aim paratrooper;hold fire_button 0.1;wait 0.3;hold fire_button 0.1;wait 0.2")]
    [InlineData("tap ingamegui air_strike_pressed;wait 2")]
    public void ParatrooperComesDownFiresAndDies(string kill)
    {
        ToLevel(13);
        var para = Find("paratrooper");
        // The paratrooper starts above 30 and is below 0 with no parachute after 11 seconds.
        Assert.True(para.transform.position.y > 30);
        Do("wait 11"); // landed, and every fifth shot goes straight at the player
        Assert.True(para.transform.position.y < 0 && !Shows("parachute"));
        Assert.NotEqual("100", PlayerHealth);
        Do(kill.Split(';'));
        Assert.Equal("dead_soldier", para.tag);
        Assert.Equal(kill.StartsWith("tap") ? 2 : 1, GameManager.soldier_killed); // the strike takes both paratroopers
        Do("wait 4");
        // A destroyed UnityEngine.Object compares equal to null, so this shows the body is gone 4
        // seconds after death.
        Assert.True(para == null);
    }

    [Fact]
    public void RocketIntoAParatrooperExplodesTheOneBesideIt()
    {
        ToMenu();
        // A stored rocket is set in the menu before the level starts, so the launcher has one
        // shot.
        PlayerPrefs.SetInt("saved_missiles", 1);
        Play(13);
        Do("wait 11");
        var beside = Find("paratrooper_2");
        Do("tap ingamegui switch_gun", "aim paratrooper", "hold fire_button 0.1", "wait 0.5");
        // The rocket is aimed at one paratrooper, but the one beside it dies as well, counting two
        // kills.
        Assert.Equal("dead_soldier", beside.tag);
        Assert.Equal(2, GameManager.soldier_killed);
    }

    [Fact]
    public void TowerSoldierLandsFiresAndTheKillEffectLosesTheLevel()
    {
        ToLevel(4);
        Do("wait 3.6");
        Assert.False(Shows("parachute"));
        Do("wait 2");
        // A time scale of 0.2 runs the game at a fifth of its speed while the kill effect shows,
        // with the player's view locked.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Shows("kill_fade"));
        Assert.False(Get<MouseLook>("Player").enabled);
        Do("wait 6");
        Assert.False(Shows("sniper_rifle"));
        Assert.True(Shows("scratch_panel"));
        Do("wait 8");
        // The effect ends with the level lost after about 14 more seconds.
        Assert.True(Shows("level_fail_panel"));
    }

    [Fact]
    public void TowerSoldierShotBeforeItFiresKillsNobody()
    {
        ToLevel(4);
        Do("aim tower_soldier", "hold fire_button 0.1", "wait 0.3", "hold fire_button 0.1", "wait 8");
        Assert.False(Shows("kill_fade"));
        // Two shots before it fires keep the effect off and time at full speed.
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(9, 5)]  // odd level: bullets
    [InlineData(6, 20)] // even level: rockets
    public void HumveeStopsNearFiresAndFallsAt100Damage(int level, int damage)
    {
        ToLevel(level);
        // Polls every half second, up to 20 seconds, until the first hit lands.
        for (int i = 0; i < 40 && PlayerHealth == "100"; i++) Do("wait 0.5");
        // That first hit takes the level's damage from 100, e.g. 20 leaves 80.
        Assert.Equal((100 - damage).ToString(), PlayerHealth);
        Do("aim humvee(Clone)", "hold fire_button 0.1", "wait 0.2");
        // One shot leaves the humvee; the second replaces it with a wreck.
        Assert.True(Shows("humvee(Clone)"));
        Do("hold fire_button 0.1", "wait 0.2");
        Assert.False(Shows("humvee(Clone)"));
        Assert.True(Shows("humvee_wreck(Clone)"));
        Assert.Equal(1, GameManager.humvee_destroyed);
    }

    [Fact]
    public void HeliFallsPast999DamageWithItsCrew()
    {
        ToLevel(5);
        // Nine shots leave the heli flying; the tenth brings it down with one crew kill.
        for (int i = 0; i < 9; i++) Do("aim heli(Clone)", "hold fire_button 0.1", "wait 0.2");
        Assert.True(Shows("heli(Clone)"));
        Do("aim heli(Clone)", "hold fire_button 0.1", "wait 0.4");
        Assert.False(Shows("heli(Clone)"));
        Assert.True(Shows("heli_wreck(Clone)"));
        Assert.Equal(1, GameManager.heli_destroyed);
        Assert.Equal(1, GameManager.soldier_killed);
    }

    [Fact]
    public void HeliRouteGoesAtItsWaypointsSpeedAlertsTheSoldiersAndLosesTheLevelAtTheNext()
    {
        ToLevel(5);
        var heli = Find("heli(Clone)").transform;
        var from = heli.position;
        var health = Get<Image>("health_bar");
        Do("wait 0.02");
        // At 12 units a second, one sixtieth of a second moves it 0.2 units.
        Assert.Equal(12 / 60f, Vector3.Distance(from, heli.position), 3); // a frame at 12 a second
        Assert.DoesNotContain(Soldiers, Attacking);
        // Polls up to 30 seconds for any soldier to turn; then all of them must be attacking.
        for (int i = 0; i < 30 && !Soldiers.Any(Attacking); i++) Do("wait 1");
        Assert.All(Soldiers, s => Assert.True(Attacking(s)));
        Assert.False(Shows("level_fail_panel"));
        for (int i = 0; i < 10 && !Shows("level_fail_panel"); i++) Do("wait 1");
        Assert.True(Shows("level_fail_panel"));
        // The level is lost with the heli within 5 units of heli_point_2 and the player's health
        // bar not empty, so the loss comes from the route.
        Assert.InRange(Vector3.Distance(heli.position, Find("heli_point_2").transform.position), 0, 5);
        Assert.True(health.fillAmount > 0);
    }

    [Fact]
    public void BoatRouteLosesNoLevel()
    {
        ToLevel(13);
        // 21 seconds of the boat level pass with the in-game panel still up.
        Do("wait 21");
        Assert.True(Shows("ingame_panel"));
        Assert.False(Shows("level_fail_panel"));
    }

    [Fact]
    public void ShotBarrelKillsSoldiersWithin6AndAlertsTheRest()
    {
        ToLevel(8);
        Do("aim barrel_0", "hold fire_button 0.1", "wait 0.2");
        // The shot barrel disappears, kills one soldier, and turns all the rest to attacking.
        Assert.False(Shows("barrel_0"));
        Assert.Equal(1, GameManager.soldier_killed);
        Assert.All(Soldiers, s => Assert.True(Attacking(s)));
    }

    [Fact]
    public void BuildingFallsAtTheFifteenthHitKillingSoldiersWithin20()
    {
        ToLevel(11);
        // Two seconds of fire, a pause and 0.7 seconds more leave the building standing; one more
        // shot brings it down.
        Do("aim building", "hold fire_button 2", "wait 1.5", "hold fire_button 0.7", "wait 0.2");
        Assert.True(Shows("building"));
        Do("hold fire_button 0.1", "wait 0.2");
        Assert.False(Shows("building"));
        Assert.Equal(1, GameManager.soldier_killed);
    }

    [Theory]
    [InlineData("hold fire_button 0.1;wait 0.2")] // the 12th hit: 600
    [InlineData("tap ingamegui air_strike_pressed;wait 2")]
    public void TankExplodesAt600DamageOrAnAirStrike(string attack)
    {
        ToLevel(12);
        // The same fire pattern leaves the tank standing after 11 hits.
        Do("aim tank", "hold fire_button 2", "wait 1.5", "hold fire_button 0.1", "wait 0.2");
        Assert.True(Shows("tank")); // 11 hits
        Do(attack.Split(';'));
        Assert.False(Shows("tank"));
        Assert.True(Shows("tank_wreck(Clone)"));
    }
}
