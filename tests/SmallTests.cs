/*
 * Checks single game behaviours one per test: the start prompt blinking, the screen fader, the
 * rotating logo, objects turning toward targets, barrel debris physics, the coins panel, soldier
 * skins, level lighting, the loading panel, click-to-move and a store price. Each test starts
 * fresh through Player and advances time with wait commands. Frame steps one frame at about 60 per
 * second, and Faces compares directions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class SmallTests
{
    /// <summary>
    /// 0.0167 seconds is about one frame at 60 frames per second.
    /// </summary>
    static void Frame() => Do("wait 0.0167");

    /// <summary>
    /// The dot product of unit vectors is the cosine of the angle between them, so above 0.99 means
    /// within about 8.1 degrees.
    /// </summary>
    static bool Faces(Vector3 forward, Vector3 toward) => Vector3.Dot(forward.normalized, toward.normalized) > 0.99f;

    [Fact]
    public void TapToStartBlinksEverySecond()
    {
        Start();
        // Checked at 1.1, 1.6 and 2.1 seconds after consent, the label reads off, on, off. It
        // toggles every half second, a one-second blink.
        Do("tap preloading yes_consent 1", "wait 1.1");
        Assert.False(Get<Text>("tap_to_start").enabled);
        Do("wait 0.5");
        Assert.True(Get<Text>("tap_to_start").enabled);
        Do("wait 0.5");
        Assert.False(Get<Text>("tap_to_start").enabled);
    }

    [Theory]
    [InlineData(UIFader.FADE.FadeIn, 1f)]
    [InlineData(UIFader.FADE.FadeOut, 0f)]
    public void ScreenFaderFadesAfterItsDelay(UIFader.FADE direction, float from)
    {
        ToLevel(8);
        var image = Get<Image>("screen_fader");
        // The arguments are the direction, a 0.5-second duration and a 0.25-second delay. At 0.2
        // seconds the delay has not passed and the image is still off.
        Do("tap screen_fader Fade " + direction + " 0.5 0.25", "wait 0.2");
        Assert.False(image.enabled);
        Do("wait 0.1");
        Assert.True(image.enabled);
        // At 0.3 seconds the fade is 0.05 seconds in, so alpha is still near its starting value.
        Assert.InRange(image.color.a, from - 0.2f, from + 0.2f);
        // The show command prints the fader's alpha to two decimals.
        Assert.Matches(@"screen_fader: alpha 0\.\d\d", Printed("show"));
        Do("wait 0.5");
        // By 0.8 seconds the 0.75-second delay plus fade is over, and alpha has reached the
        // opposite end.
        Assert.Equal(1 - from, image.color.a);
        // The image stays enabled only when it ends opaque; fading to transparent turns it off.
        Assert.Equal(from == 0, image.enabled);
        Assert.Equal(0, image.color.r);
    }

    [Fact]
    public void RotateTurnsAboutItsAxisAndWarnsOfAnUnknownOne()
    {
        ToMenu();
        var logo = Find("logo").transform;
        float z = logo.localEulerAngles.z;
        Do("wait 1");
        // The logo turns 30 degrees per second about z, with the tolerance rounded to whole
        // degrees.
        Assert.Equal(30, logo.localEulerAngles.z - z, 0);
        Assert.Equal(0, logo.localEulerAngles.x);
        logo.rotation = Quaternion.identity;
        logo.GetComponent<rotate>().rotate_along = "y";
        Do("wait 0.5");
        // After resetting the rotation and switching to y, half a second gives 15 degrees.
        Assert.Equal(15, logo.localEulerAngles.y, 0);
        logo.GetComponent<rotate>().rotate_along = "w";
        Frame();
        // An unknown axis only logs a warning on the next frame.
        Assert.Contains("please! check your cordinate for rotating for logo", Debug.Lines);
    }

    [Fact]
    public void HeliSignpostAndGunnerTurnTowardTheirMarks()
    {
        ToMenu();
        Do("tap main_menu play_btn_presssed", "tap main_menu level_btn_pressed 5", "tap Weapon_Selection play_pressed");
        // Waits up to 120 frames, about 2 seconds, for the helicopter to spawn.
        for (int i = 0; i < 120 && GameObject.Find("heli(Clone)") == null; i++) Frame();
        var heli = Find("heli(Clone)").transform;
        Frame();
        Assert.True(Faces(heli.forward, Find("lookingpos").transform.forward));
        var signpost = Find("signpost").transform;
        Assert.True(Faces(signpost.forward, Find("look").transform.position - signpost.position));
        var gunner = heli.Find("gunner");
        Assert.False(Faces(gunner.forward, Find("Player").transform.position - gunner.position));
        Do("wait 1");
        // The gunner does not face the player at first and does after a second, so it turns over
        // time.
        Assert.True(Faces(gunner.forward, Find("Player").transform.position - gunner.position));
    }

    [Fact]
    public void BarrelDebrisFliesSettlesAndLeavesItsDustBehind()
    {
        ToLevel(8);
        Do("aim barrel_0");
        // Fire is held one frame at a time until the barrel breaks into debris.
        for (int i = 0; i < 120 && GameObject.Find("barrel_debris(Clone)") == null; i++) Do("hold fire_button 0.0167");
        var debris = Find("barrel_debris(Clone)");
        Do("wait 1");
        var part = debris.transform.Find("barrel_debris_part_0");
        var body = part.GetComponent<Rigidbody>();
        // The part's forward speed matches its z position divided by 60, to three decimals.
        Assert.Equal(part.position.z / 60, body.velocity.z, 3);
        float x = body.velocity.x;
        Assert.False(body.isKinematic);
        Do("wait 0.6");
        Assert.True(body.velocity.x > x);
        // By 1.6 seconds the sideways speed has grown and the body has turned kinematic.
        Assert.True(body.isKinematic);
        var dust = Find("barrel_debris_dust").transform;
        // The dust is unparented, so it outlives the debris, which is gone by 5.1 seconds. The
        // dust is gone by 8.1 seconds.
        Assert.Null(dust.parent);
        Do("wait 3.5");
        // Unity's bool conversion is false for a destroyed object.
        Assert.False(debris);
        Assert.True(dust);
        Do("wait 3");
        Assert.False(dust);
    }

    [Fact]
    public void NotEnoughCoinsPanelStaysUntilClosed()
    {
        ToMenu();
        // The three-second wait shows the panel does not close by itself.
        Do("tap main_menu play_btn_presssed", "tap main_menu level_btn_pressed 1", "tap weapon_1_clip upgrade_pressed", "wait 3");
        Assert.True(Shows("not_enough_coins"));
        Do("tap not_enough_coins destroy_it");
        Assert.False(Shows("not_enough_coins"));
    }

    [Fact]
    public void EachSoldierWearsTheSkinItToldItsBodyUntilAskedForAnother()
    {
        ToLevel(8);
        var soldiers = Object.FindObjectsOfType(typeof(enemy_damage)).Cast<enemy_damage>().ToList();
        string Skin(enemy_damage s) => s.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture.name;
        Assert.True(soldiers.Count > 1);
        Assert.All(soldiers, s => Assert.Equal("camo_" + s.text_no, Skin(s)));
        var first = Get<enemy_damage>("soldier(Clone)");
        // Adding 1 modulo 3 always picks a different skin from 0 to 2; for example, 2 becomes 0.
        int other = (first.text_no + 1) % 3;
        Do("tap soldier(Clone) texture_is " + other);
        Assert.Equal("camo_" + other, Skin(first));
        // Only the tapped soldier changes; every other soldier keeps its own skin.
        Assert.All(soldiers.Where(s => s != first), s => Assert.Equal("camo_" + s.text_no, Skin(s)));
    }

    [Fact]
    public void LevelSetsItsSkyLightAndFogAndTonesDownTheEnvironment()
    {
        ToLevel(8);
        // The level uses one colour for ambient light, fog and the sun.
        var sky = new Color(0.3f, 0.3f, 0.5f);
        Assert.Equal("sky_2", RenderSettings.skybox.name);
        Assert.Equal(sky, RenderSettings.ambientLight);
        Assert.Equal(sky, RenderSettings.fogColor);
        Assert.Equal(sky, Get<Light>("sun").color);
        Assert.InRange(RenderSettings.fogDensity, 0.002f, 0.003f);
        var ground = Get<MeshRenderer>("ground");
        Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, ground.shadowCastingMode);
        Assert.False(ground.receiveShadows);
        // The lake's mesh collider is replaced by a box collider.
        Assert.Null(Get<MeshCollider>("lake"));
        Assert.NotNull(Get<BoxCollider>("lake"));
    }

    [Fact]
    public void LoadingPanelCyclesItsDotsAndCountsToDone()
    {
        ToMenu();
        Do("tap main_menu play_btn_presssed", "tap main_menu level_btn_pressed 8", "tap Weapon_Selection play_pressed");
        var dots = new List<string>();
        var percents = new List<string>();
        // Samples each frame while the panel exists, up to 120 frames, keeping values in
        // first-seen order.
        for (int i = 0; i < 120 && GameObject.Find("percentage") != null; i++)
        {
            if (!percents.Contains(Get<Text>("percentage").text)) percents.Add(Get<Text>("percentage").text);
            if (!dots.Contains(Get<Text>("loading_string").text)) dots.Add(Get<Text>("loading_string").text);
            Frame();
        }
        Assert.Equal(new[] { "0%", "33%", "66%", "99%", "Done" }, percents);
        Assert.Equal(new[] { "LOADING", "LOADING .", "LOADING .." }, dots);
        Assert.Equal("level", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ClickOnTheGroundSendsTheAgentThere()
    {
        ToLevel(8);
        Do("click ground");
        var pointer = Find("pointer(Clone)").transform.position;
        Assert.Equal(0, pointer.y, 3);
        // The click puts the pointer on the ground, between 1 and 10 units ahead.
        Assert.InRange(pointer.z, 1, 10);
        var agent = Get<UnityEngine.AI.NavMeshAgent>("agent");
        Assert.False(agent.isStopped);
        Do("wait 3");
        Assert.True(agent.isStopped);
        // Within three seconds the agent reaches the pointer exactly and stops.
        Assert.True(agent.transform.position == pointer);
    }

    [Fact]
    public void StoreItemShowsItsPrice()
    {
        ToMenu();
        Do("tap main_menu store_open");
        Assert.Equal("150", Get<Text>("medic_price").text);
    }
}
