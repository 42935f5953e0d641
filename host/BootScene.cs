// Scene 0, "preloading": the consent dialog, the loading panel, and the ads object and the date
// checker under one parent, as preloadingscene.Awake expects.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    static class BootScene
    {
        /// <summary>
        /// Builds the objects in a set order. The camera comes first. Next is the preloadingscene
        /// component, whose fields are filled in as each panel and object is made. Last is the
        /// holder, which takes the ads object and the date checker.
        /// </summary>
        public static void Build()
        {
            Obj("Main Camera", tag: "MainCamera").Add<Camera>();
            var boot = Obj("preloading").Add<preloadingscene>();
            var canvas = Obj("Canvas").transform;

            // The dialog and the loading panel come from Panel, so both start inactive and appear
            // in the show command's panel lists.
            boot.dialog = Panel(canvas, "consent_dialog");
            Label(boot.dialog.transform, "consent_text", "We use your data to show you ads. Agree?");
            boot.loading_panel = Panel(canvas, "loading_panel");
            Obj("tap_to_start", boot.loading_panel.transform).Add<Text>(t => t.text = "Tap To Start").gameObject.Add<BlinkingText>();
            // fake_loading gets a filled bar that starts at fill 0, plus a back reference to the
            // preloading component built just above.
            boot.loading_panel.Add<fake_loading>(f => { f.buttonToLoad = Bar(boot.loading_panel.transform, "loading_bar", 0); f.preloadingscene_script = boot; });

            var holder = Obj("ads_and_date").transform;
            boot.ads_obj = Ads(holder);
            boot.date_checker = Obj("date_checker", holder);
            boot.date_checker.Add<read_date>();
            boot.date_checker.Add<read_date_starter>();
        }

        /// <summary>The ads object: it lives on through every scene (infinite_object).</summary>
        static GameObject Ads(Transform parent)
        {
            // The object is tagged ads_obj and sits under the given holder. Its components are
            // added one after another in the order listed.
            var ads = Obj("ads", parent, "ads_obj");
            ads.Add<infinite_object>();
            ads.Add<links>();
            ads.Add<GeoData>();
            // The setter runs right after AddComponent, so the account value is already in place
            // before the next component is added.
            ads.Add<remote_more_games>(r => r.account_name_is = remote_more_games.account_is.sniper_3d_games);
            ads.Add<remote_more_games_global>();
            ads.Add<ads_calling>();
            ads.Add<UnityAdsExample>();
            ads.Add<UnityAdsInitializer>();
            ads.Add<unity_ads_calling>();
            ads.Add<UnityAdsButton>();
            ads.Add<chartboost_implementation>();
            ads.Add<FB_Ads_Calling>(f => { f.fb_ins_id = "game_interstitial"; f.fb_fill_id = "game_fill"; });
            ads.Add<UnityBanner>();
            ads.Add<Banner_Manager>();
            ads.Add<purchase_succeeded>();
            ads.Add<in_app_purchase>();
            ads.Add<Share>();
            return ads;
        }
    }
}
