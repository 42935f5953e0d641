// Stand-ins for the three ad services: Unity Ads (UnityEngine.Advertisements), Chartboost and
// Facebook Audience Network. No ad is fetched or shown: loading or caching makes an ad available,
// showing it prints a line and uses it up, and a rewarded video completes and reports so.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static readonly HashSet<string> loaded = new HashSet<string>();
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
        public static void Load(string placementId) { if (isInitialized) loaded.Add(placementId); }
        public static bool IsReady() => IsReady("video");
        public static bool IsReady(string placementId) => loaded.Contains(placementId);
        public static void Show() => Show("video", null);
        public static void Show(string placementId, ShowOptions options)
        {
            if (!loaded.Remove(placementId)) { options?.resultCallback?.Invoke(ShowResult.Failed); return; }
            Console.WriteLine("[Unity Ads] " + placementId + (testMode ? " (test mode)" : ""));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            public static bool isShowing { get; internal set; }
            public static void Show(string placementId) { if (isInitialized) isShowing = true; }
            public static void Hide() => isShowing = false;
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

    public static class Chartboost
    {
        static readonly HashSet<string> interstitials = new HashSet<string>(), videos = new HashSet<string>();
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        static Chartboost() => Engine.resets.Add(() => { interstitials.Clear(); videos.Clear(); didCompleteRewardedVideo = null; });

        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location.name);
        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location.name);
        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location.name)) Console.WriteLine("[Chartboost] interstitial " + location);
        }
        public static void cacheRewardedVideo(CBLocation location) => videos.Add(location.name);
        public static bool hasRewardedVideo(CBLocation location) => videos.Contains(location.name);
        public static void showRewardedVideo(CBLocation location)
        {
            if (!videos.Remove(location.name)) return;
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
        bool loaded;
        public InterstitialAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() => loaded = true;
        public bool IsValid() => loaded;
        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("[Audience Network] interstitial " + placementId);
            return true;
        }
    }
}
