// Stand-ins for the three ad services: Unity Ads (UnityEngine.Advertisements), Chartboost and
// Facebook Audience Network. No ad is fetched or shown: loading or caching makes an ad available
// two seconds later, as a download is, showing it prints a line and uses it up (Unity Ads then
// loads the next itself), and a rewarded video completes and reports so. The Unity banner prints
// a line when it shows and when it hides.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    /// <summary>Ads asked for by name; each is ready Seconds (real time) after it is asked for, as a
    /// download is, and is used up when shown.</summary>
    class Downloads
    {
        const float Seconds = 2;
        readonly Dictionary<string, float> ready = new Dictionary<string, float>();
        public void Ask(string name) => ready.TryAdd(name, Time.realtimeSinceStartup + Seconds);
        public bool Has(string name) => ready.TryGetValue(name, out var at) && Time.realtimeSinceStartup >= at;
        public bool Use(string name) => Has(name) && ready.Remove(name);
        public void Clear() => ready.Clear();
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static readonly Downloads loaded = new Downloads();
        public static bool isSupported => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        public static bool isInitialized { get; private set; }
        public static bool testMode { get; private set; }
        static Advertisement() => Engine.resets.Add(() => { loaded.Clear(); isInitialized = testMode = Banner.isShowing = false; });

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Advertisement.testMode = testMode;
            Load("video");
            Load("rewardedVideo");
        }
        public static void Load(string placementId) { if (isInitialized) loaded.Ask(placementId); }
        public static bool IsReady() => IsReady("video");
        public static bool IsReady(string placementId) => loaded.Has(placementId);
        public static void Show() => Show("video", null);
        public static void Show(string placementId, ShowOptions options)
        {
            if (!loaded.Use(placementId)) { options?.resultCallback?.Invoke(ShowResult.Failed); return; }
            Load(placementId);
            Console.WriteLine("[Unity Ads] " + placementId + (testMode ? " (test mode)" : ""));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            public static bool isShowing { get; internal set; }
            public static void Show(string placementId)
            {
                if (!isInitialized) return;
                isShowing = true;
                Console.WriteLine("[Unity Ads] banner " + placementId);
            }
            public static void Hide()
            {
                isShowing = false;
                Console.WriteLine("[Unity Ads] banner hidden");
            }
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default"), Startup = new CBLocation("Startup");
        public override string ToString() => name;
    }

    /// <summary>A cache request is ready two seconds (real time) after it is made, as a download is.</summary>
    public static class Chartboost
    {
        static readonly Downloads interstitials = new Downloads(), videos = new Downloads();
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        static Chartboost() => Engine.resets.Add(() => { interstitials.Clear(); videos.Clear(); didCompleteRewardedVideo = null; });

        public static void cacheInterstitial(CBLocation location) => interstitials.Ask(location.name);
        public static bool hasInterstitial(CBLocation location) => interstitials.Has(location.name);
        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Use(location.name)) Console.WriteLine("[Chartboost] interstitial " + location);
        }
        public static void cacheRewardedVideo(CBLocation location) => videos.Ask(location.name);
        public static bool hasRewardedVideo(CBLocation location) => videos.Has(location.name);
        public static void showRewardedVideo(CBLocation location)
        {
            if (!videos.Use(location.name)) return;
            Console.WriteLine("[Chartboost] rewarded video " + location);
            didCompleteRewardedVideo?.Invoke(location, 0);
        }
    }
}

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public readonly string placementId;
        readonly Downloads loaded = new Downloads();
        public InterstitialAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() => loaded.Ask(placementId);
        public bool IsValid() => loaded.Has(placementId);
        public bool Show()
        {
            if (!loaded.Use(placementId)) return false;
            Console.WriteLine("[Audience Network] interstitial " + placementId);
            return true;
        }
    }
}
