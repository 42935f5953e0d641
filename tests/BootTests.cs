/*
 * Drives the program's boot scene from launch and checks what it leaves behind: stored defaults,
 * the consent step, the loading bar, the release-date gate, the country lookup, the store links,
 * the remote more-games pages and the persistent ads object. Each test boots with Start; the ones
 * that need scene values changed first register a hook through BeforeBootWakes. That hook stays in
 * Engine.SceneBuilt until Dispose clears it after the test. The nested Server answers the
 * program's web requests on a loopback port and records each requested path, so tests can count
 * fetches by path fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Player;

/// <summary>
/// xUnit builds a new instance for each test and disposes it afterwards, so Dispose runs once per
/// test.
/// </summary>
public class BootTests : IDisposable
{
    /// <summary>
    /// Expected value of more_games_link1 when no remote page answers, and of the other store links
    /// in the Android cases.
    /// </summary>
    const string DevPage = "https://play.google.com/store/apps/developer?id=Example+Studio";

    /// <summary>
    /// Clears the boot hook so a hook set by one test cannot fire when a later test boots.
    /// </summary>
    public void Dispose() => Engine.SceneBuilt = null;

    /// <summary>Runs before the boot scene's objects wake, as values a scene file holds.</summary>
    static void BeforeBootWakes(Action set) => Engine.SceneBuilt = s => { if (s.name == "preloading") set(); };

    /// <summary>
    /// Writes an expected release date into either read_date_starter (starter true) or read_date on
    /// the date_checker object; the callers pass 9999-1-1 to the other component so its gate stays
    /// shut and only the one under test can open it.
    /// </summary>
    static void Expect(bool starter, int year, int month, int day)
    {
        var d = GameObject.Find("date_checker");
        if (starter) { var b = d.GetComponent<read_date_starter>(); b.expected_year = year; b.expected_month = month; b.expected_date = day; }
        else { var a = d.GetComponent<read_date>(); a.expected_year = year; a.expected_month = month; a.expected_date = day; }
    }

    /// <summary>
    /// Name of the scene currently active, read fresh on each access.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void FirstLaunchSeedsDefaultsAsksConsentThenLoadsTheMenu()
    {
        // Start with no arguments is expected to leave no consent stored, so the consent dialog
        // shows; the later-launch test passes keepPrefs to see the other branch.
        Start();
        var defaults = new (string, object)[] { ("total_coins", 10), ("sen_value", 0.5f), ("air_strike_count", 1), ("medic_pack_count", 2),
            ("grenade_count", 2), ("fake_loading_time_factor", 6f), ("music_value", 1f), ("sound_value", 1f), ("rate_us_pressed", 0), ("tut", 0) };
        // Assert.Equal on object compares the boxed values, so each expected value must have the
        // stored type as well: 10 as an int, 0.5f as a float.
        foreach (var (key, value) in defaults) Assert.Equal(value, PlayerPrefs.All[key]);
        Assert.False(Advertisement.testMode);
        Assert.True(Shows("consent_dialog"));
        Assert.False(Shows("loading_panel"));

        // Commands are "tap object method [argument]" and "wait seconds"; here yes_consent gets
        // the argument 1.
        Do("tap preloading yes_consent 1", "wait 3");
        Assert.Equal(2, PlayerPrefs.GetInt("consent_taken_or_not"));
        Assert.False(Shows("consent_dialog"));
        // Three seconds in, the bar is expected near half full; the 0.45 to 0.55 range leaves room
        // for frame steps, and the scene must not have switched yet.
        Assert.InRange(Get<Image>("loading_bar").fillAmount, 0.45f, 0.55f);
        Assert.Equal("preloading", Scene);
        // The further 3.2 seconds carry the load past its end, so the menu scene is active.
        Do("wait 3.2");
        Assert.Equal("main_menu", Scene);
    }

    [Fact]
    public void LaterLaunchLoadsAtOnce()
    {
        Start();
        // The first run stores consent and quits; the second start keeps those prefs, so the
        // loading panel shows at once and the dialog never does.
        Do("tap preloading yes_consent 1", "quit");
        Start(keepPrefs: true);
        Assert.False(Shows("consent_dialog"));
        Assert.True(Shows("loading_panel"));
        Do("wait 6.2");
        Assert.Equal("main_menu", Scene);
    }

    [Fact]
    public void DebugBuildRunsTestingMode()
    {
        // DebugBuild is set before the boot scene's objects wake, so they see it from their first
        // frame.
        BeforeBootWakes(() => Settings.DebugBuild = true);
        Start();
        Assert.Equal(999999, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(2010, Get<read_date>("date_checker").expected_year);
        Assert.Equal(2010, Get<read_date_starter>("date_checker").expected_year);
        Assert.True(Get<UnityAdsExample>("ads").enableTestMode);
        Assert.True(Advertisement.testMode);
        Assert.Equal("YOUR_FB_INTERSTITIAL_PLACEMENT_ID", Get<FB_Ads_Calling>("ads").fb_ins_id);
        Assert.Equal("YOUR_FB_FILL_PLACEMENT_ID", Get<FB_Ads_Calling>("ads").fb_fill_id);
    }

    [Theory]
    [InlineData("year after", true)]
    [InlineData("month after", true)]
    [InlineData("day reached", true)]
    [InlineData("before", false)]
    public void ReleaseDateGateOpensFromTheExpectedDate(string when, bool opens)
    {
        // Each case picks an expected date relative to today in UTC; e.g. "year after" expects
        // December 31 of last year, a date already passed, so the gate opens, while "before"
        // expects tomorrow and it stays shut.
        var t = DateTime.UtcNow;
        var (y, m, d) = when switch
        {
            "year after" => (t.Year - 1, 12, 31),
            "month after" => (t.Year, t.Month - 1, 31),
            "day reached" => (t.Year, t.Month, t.Day),
            _ => (t.Year, t.Month, t.Day + 1),
        };
        // Both date components are checked, each in turn, with the other one held at the far-off
        // year 9999.
        foreach (var starter in new[] { false, true })
        {
            BeforeBootWakes(() => { Expect(!starter, 9999, 1, 1); Expect(starter, y, m, d); });
            Start();
            Assert.Equal(opens, starter ? read_date_starter.dev_release : read_date.dev_release);
            // The gate's result is also stored as dev_rel, 1 when open and 0 when shut.
            Assert.Equal(opens ? 1 : 0, PlayerPrefs.GetInt("dev_rel"));
        }
    }

    [Fact]
    public void StoredKeyOpensTheGateAndPakistanHoldsItUnlessCountryIsIgnored()
    {
        // With dev_rel already stored as 1, both gates open even though both expect year 9999.
        BeforeBootWakes(() => { PlayerPrefs.SetInt("dev_rel", 1); Expect(false, 9999, 1, 1); Expect(true, 9999, 1, 1); });
        Start();
        Assert.True(read_date.dev_release && read_date_starter.dev_release);

        // This hook replaces the previous one; with the country stored as Pakistan both gates stay
        // shut and dev_rel is written back as 0.
        BeforeBootWakes(() => PlayerPrefs.SetString("which_country", "Pakistan"));
        Start();
        Assert.False(read_date.dev_release || read_date_starter.dev_release);
        Assert.Equal(0, PlayerPrefs.GetInt("dev_rel"));

        BeforeBootWakes(() => { PlayerPrefs.SetString("which_country", "Pakistan"); Settings.DebugBuild = true; });
        Start();
        // With DebugBuild set as well, calling compare_to_release by hand opens both gates again
        // and stores dev_rel as 1.
        Get<read_date>("date_checker").compare_to_release();
        Get<read_date_starter>("date_checker").compare_to_release();
        Assert.True(read_date.dev_release && read_date_starter.dev_release);
        Assert.Equal(1, PlayerPrefs.GetInt("dev_rel"));
    }

    [Fact]
    public void CountryComesFromTheGeoServiceAndIsAskedAgainWhilePakistan()
    {
        // Only the /json/ path answers, with a country code and name; every other path gets a 404.
        using var server = new Server(path => path == "/json/" ? "{\"country_code\":\"TR\",\"country_name\":\"Turkey\"}" : null);
        Start();
        // The first boot has no web address, and the stored country is expected to be Pakistan.
        Assert.Equal("Pakistan", PlayerPrefs.GetString("which_country"));
        Settings.WebAddress = server.Address;
        // The address is set only now, so the lookup happens on the second load, which replaces
        // Pakistan with Turkey.
        Consent();
        Assert.Equal("Turkey", PlayerPrefs.GetString("which_country"));
        Play(8);
        Assert.Equal("level", Scene);
        // Playing a level afterwards causes no further /json/ request, so the lookup is repeated
        // only while the stored country is Pakistan.
        Assert.Equal(1, server.Count("/json/"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, links.game_for.android, "https://play.google.com/store/apps/details?id=com.example.game", DevPage, DevPage)]
    [InlineData(RuntimePlatform.Android, links.game_for.amazon, "amzn://apps/android?p=com.example.othergame", "amzn://apps/android?p=com.example.othergame&showAll=1", DevPage)]
    [InlineData(RuntimePlatform.IPhonePlayer, links.game_for.android, "itms-apps://itunes.apple.com/app/id111", "itms-apps://itunes.apple.com/app/id222", "itms-apps://itunes.apple.com/app/id222")]
    public void StoreLinksFollowStoreAndPlatform(RuntimePlatform platform, links.game_for store, string rate, string more, string more1)
    {
        using var server = new Server(path => null);
        BeforeBootWakes(() =>
        {
            Settings.Platform = platform;
            Settings.WebAddress = server.Address;
            var l = GameObject.Find("ads").GetComponent<links>();
            // Sets the store choice and the two iOS app ids on the links component before it
            // wakes.
            l.plate_form = store; l.ios_rate_app = "111"; l.ios_more_app = "222";
        });
        Start();
        Assert.Equal((rate, more, more1), (links.rate_us_link, links.more_games_link, links.more_games_link1));
        // On Android two .html pages are requested from the server; the iPhone case requests none.
        Assert.Equal(platform == RuntimePlatform.Android ? 2 : 0, server.Count(".html"));
    }

    [Fact]
    public void RemotePagesBecomeTheMoreGamesLinkAndOnlyTheGlobalOneFetchesOnEveryLoad()
    {
        var pages = new Dictionary<string, string> { ["s3dg"] = "s3dg:" };
        // The first path segment selects the body, e.g. "/s3dg/s3dg_2.html" splits to "s3dg" and
        // answers "s3dg:/s3dg/s3dg_2.html"; unknown segments get a 404.
        using var server = new Server(path => pages.TryGetValue(path.Split('/')[1], out var body) ? body + path : null);
        BeforeBootWakes(() => Settings.WebAddress = server.Address);
        Start();
        // Only s3dg answers on the first load, so the link becomes its page, numbered 1 to 3.
        Assert.Matches(@"^s3dg:/s3dg/s3dg_[123]\.html$", links.more_games_link1);
        // The aag page is requested once on this load, even though it gets a 404.
        Assert.Matches(@"^/aag/aag_[123]\.html$", Assert.Single(server.Paths, p => p.StartsWith("/aag/")));

        // The lambda captures the variable, not the dictionary, so assigning a new one changes
        // what the running server answers.
        pages = new Dictionary<string, string> { ["aag"] = "aag:" };
        Consent();
        Assert.Matches(@"^aag:/aag/aag_[123]\.html$", links.more_games_link1);
        // The second load fetches aag again, and its answer becomes the link, but s3dg is still
        // requested only once.
        Assert.Equal(1, server.Count("/s3dg/"));
    }

    [Fact]
    public void FailedRemoteFetchKeepsTheLinkAndFetchesAgainOnTheNextLoad()
    {
        var up = false;
        // Server answers s3dg paths only once up is set, and 404s everything before that.
        using var server = new Server(path => up && path.StartsWith("/s3dg/") ? "s3dg page" : null);
        BeforeBootWakes(() => Settings.WebAddress = server.Address);
        Start();
        // After a 404, the link keeps DevPage.
        Assert.Equal(DevPage, links.more_games_link1);
        up = true;
        Consent();
        // A failed fetch is tried again on the next load, giving two s3dg requests in all.
        Assert.Equal(2, server.Count("/s3dg/"));
        Assert.Equal("s3dg page", links.more_games_link1);
    }

    [Fact]
    public void AdsObjectOutlivesEveryLoadAndABootCopyIsDestroyed()
    {
        Start();
        var ads = Find("ads");
        Consent();
        // The same ads object survives the move to the menu and then into a level.
        Assert.Same(ads, Find("ads"));
        Play(8);
        Assert.Equal("level", Scene);
        Assert.Same(ads, Find("ads"));
        SceneManager.LoadScene("preloading");
        Do("wait 0.1");
        Assert.Equal("preloading", Scene);
        // Loading the boot scene again would bring a second ads object; only one tagged ads_obj
        // remains, and it is the original.
        Assert.Same(ads, Assert.Single(GameObject.FindGameObjectsWithTag("ads_obj")));
    }

    /// <summary>A loopback web server: answer gives the body for a path, or null for 404.</summary>
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Func<string, string> answer;
        readonly List<string> paths = new List<string>();
        public readonly string Address;

        public Server(Func<string, string> answer)
        {
            this.answer = answer;
            // A TcpListener on port 0 gets a free port from the system; it is stopped at once so
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Address);
            listener.Start();
            // Serve runs on a pool thread for the server's whole life, so the path list is shared
            // between threads.
            Task.Run(Serve);
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while requests keep
        /// arriving.
        /// </summary>
        public List<string> Paths { get { lock (paths) return paths.ToList(); } }
        /// <summary>
        /// Counts recorded paths that contain the fragment anywhere, e.g. ".html" matches every
        /// page.
        /// </summary>
        public int Count(string part) => Paths.Count(p => p.Contains(part));

        async Task Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                // GetContextAsync throws once Dispose closes the listener, which ends the loop.
                try { c = await listener.GetContextAsync(); } catch (Exception) { return; }
                var path = c.Request.Url.AbsolutePath;
                // The path is recorded before answering, so a request that gets a 404 is still
                // counted.
                lock (paths) paths.Add(path);
                var body = answer(path);
                c.Response.StatusCode = body == null ? 404 : 200;
                // A 404 still writes an empty body before the response is closed.
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
