// Scene 1, "main_menu": main_menu_1 with every panel and button it and its helpers name; and the
// two weapon test scenes that test_weapon_selection's buttons load.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Builds the objects of the menu and weapon test scenes through the Host.Build helpers, and
    /// sets each component's fields in the lambda passed to Add.
    /// </summary>
    static class MenuScene
    {
        /// <summary>
        /// There are ten entries, so indices 1 to 9 name languages and line up with the ten flag
        /// textures and title texts built below; index 0 holds an empty string, and the title uses
        /// "-" there instead of Languages[0].
        /// </summary>
        static readonly string[] Languages = { "", "English", "Chinese", "Turkish", "Russian", "Arabic", "Spanish", "Vietnamese", "Indonesian", "Japanese" };

        /// <summary>
        /// The order matters: loading is made before WeaponSelection, and adv_panel and
        /// main_menu_panel before Store, because those calls take them as arguments;
        /// menu.Weapon_Selection must also be set before the weapon_test object reads it at the
        /// end.
        /// </summary>
        public static void Build()
        {
            Camera();
            var menu = Obj("main_menu").Add<main_menu_1>();
            var canvas = Obj("Canvas").transform;

            menu.main_menu_panel = Panel(canvas, "main_menu_panel");
            var main = menu.main_menu_panel.transform;
            var flag = Obj("language_flag", main);
            flag.Add<Image>();
            flag.Add<Text>();
            // The flag's texts reuse Languages, while its textures are the ten images flag_0 to
            // flag_9, so both lists share one index.
            flag.Add<language_changer>(l => { l.texts = Languages; l.textures = Repeat(10, i => Art("flag_" + i)); });
            // Each label is named from its enum value, so Word_is.Play gives "Play_text" and
            // Word_is.exit gives "exit_text"; the foreach variable is fresh on each pass, so each
            // lambda keeps its own word.
            foreach (var word in new[] { Language_Changer.Word_is.Play, Language_Changer.Word_is.Settings, Language_Changer.Word_is.Store, Language_Changer.Word_is.RateUs, Language_Changer.Word_is.MoreGames, Language_Changer.Word_is.exit, Language_Changer.Word_is.Share })
                Label(main, word + "_text").gameObject.Add<Language_Changer>(l => l.word_text_is = word);
            // For i = 2 the title text is "Sniper Strike (Chinese)"; index 0 gets "-".
            Label(main, "title").gameObject.Add<Language_Changer>(l => l.extra_text = Repeat(10, i => i == 0 ? "-" : "Sniper Strike (" + Languages[i] + ")"));
            Counter(main, "coins", show_values.value_type.coins);
            // The remove-ads button is the only can_enable here with is_remove_button set; the
            // promo button keeps the default.
            Obj("remove_ads_button", main).Add<can_enable>(c => c.is_remove_button = true);
            Obj("promo_button", main).Add<can_enable>();

            menu.languages_panel = Panel(canvas, "languages_panel");
            menu.level_selection_panel = Panel(canvas, "level_selection_panel");
            menu.level_selection_panel.Add<level_selection_locking>(l =>
            {
                // Sixty-one unlocked and sixty-one locked level objects, all made inactive under
                // the level selection panel, are named level_0 to level_60 and locked_0 to
                // locked_60.
                l.unlocked_levels = Repeat(61, i => Obj("level_" + i, menu.level_selection_panel.transform, active: false));
                l.locked_levels = Repeat(61, i => Obj("locked_" + i, menu.level_selection_panel.transform, active: false));
            });
            Obj("missions", menu.level_selection_panel.transform).Add<mission_sel_locking>(m =>
            {
                // The mission objects are parented to the missions object itself (m.transform),
                // not to the level selection panel.
                m.mission_locked = Repeat(2, i => Obj("mission_locked_" + i, m.transform, active: false));
                m.mission_unlocked = Repeat(2, i => Obj("mission_unlocked_" + i, m.transform, active: false));
            });
            menu.mission_selection_panel = Panel(canvas, "mission_selection_panel");

            menu.setting_menu_panel = Panel(canvas, "setting_menu_panel");
            var settings = menu.setting_menu_panel.transform;
            // The last argument becomes sprite_switch.is_music, so only the music button has it
            // set to true.
            Toggle(settings, "music_button", true);
            Toggle(settings, "sound_button", false);
            var slider = Obj("sensitivity_slider", settings).Add<Slider>();
            // The sensitivity_value component is given the slider that sits on its own object.
            slider.gameObject.Add<sensitivity_value>(s => s.sen_slider = slider);
            Obj("custom_ad_panel", settings).Add<custom_ad_panel>(c => c.panels = Repeat(2, i => Obj("ad_" + i, c.transform, active: false)));

            // This one loading panel is handed to the weapon selection panel built next.
            var loading = Loading(canvas);
            menu.Weapon_Selection = WeaponSelection(canvas, loading);
            menu.rate_us_panel = Panel(canvas, "rate_us_panel");
            menu.rate_us_panel.Add<rate_us_panel>();
            menu.want_to_rate = Panel(canvas, "want_to_rate");
            menu.adv_panel = Panel(canvas, "adv_panel", true);
            menu.adv_panel.Add<more_games>(m => m.games_panels = Repeat(3, i => Obj("promo_game_" + i, m.transform, active: false)));
            // Store receives the adv and main menu panels that were already assigned above.
            menu.store_panel = Store(canvas, "store_panel", menu.adv_panel, menu.main_menu_panel);
            menu.store_penel_play = Panel(canvas, "store_penel_play");
            menu.nec_panel = Panel(canvas, "nec_panel");
            // The coin doubler sits inside nec_panel.
            Obj("nec_coins", menu.nec_panel.transform, "nec_coins").Add<double_coins>();
            menu.some_coins_panel = Panel(canvas, "some_coins_panel");
            // The logo is the only entry of menu.anim and turns about z at speed 30, while the
            // loading spinner turns about -z.
            menu.anim = new[] { Obj("logo", canvas).Add<rotate>(r => { r.rotate_along = "z"; r.speed = 30; }).gameObject };

            Obj("custom_banner", canvas).Add<custom_banner>(c => c.banners = Repeat(3, i => Obj("banner_" + i, c.transform, active: false)));
            Obj("custom_banner_timer", canvas).Add<custom_banner_timer>(c => c.banners = Repeat(3, i => Obj("timed_banner_" + i, c.transform, active: false)));
            var promo = Obj("custom_ad_static", canvas);
            // The promo's game_images, game_names and games_links hold two entries each and match
            // by index, so entry 0 is "Sniper Strike 2" with "com.example.sniper2".
            promo.Add<custom_ad_static>(c =>
            {
                c.icon = Obj("icon", promo.transform);
                c.icon.Add<Image>();
                c.game_name = Label(promo.transform, "game_name");
                c.game_images = Repeat(2, i => Art("game_icon_" + i));
                c.game_names = new[] { "Sniper Strike 2", "Army Commando" };
                c.games_links = new[] { "com.example.sniper2", "com.example.commando" };
            });
            // The main menu also carries a test_weapon_selection pointed at its own weapon
            // selection panel.
            Obj("weapon_test").Add<test_weapon_selection>(t => t.weapon_sel_menu = menu.Weapon_Selection);
        }

        /// <summary>The scenes weapon_selection and test_weapon_selection: the panel and its tester.</summary>
        public static void BuildWeaponTest(string name)
        {
            // Builds only a camera, a canvas, a weapon selection panel with its own loading panel,
            // and the tester aimed at that panel.
            Camera();
            var canvas = Obj("Canvas").transform;
            var panel = WeaponSelection(canvas, Loading(canvas));
            Obj("weapon_test").Add<test_weapon_selection>(t => t.weapon_sel_menu = panel);
        }

        /// <summary>
        /// The camera carries GameManager1, which plays the looping menu_theme at start; it mutes
        /// the music and skips the click according to the stored Music and Sound flags.
        /// </summary>
        static void Camera()
        {
            var cam = Obj("Main Camera", tag: "MainCamera");
            cam.Add<Camera>();
            cam.Add<GameManager1>(g =>
            {
                g.music = Obj("menu_music", cam.transform).Add<AudioSource>(a => { a.clip = new AudioClip { name = "menu_theme" }; a.loop = true; });
                g.click_sound = Obj("click", cam.transform).Add<AudioSource>(a => a.clip = new AudioClip { name = "click" });
            });
        }

        /// <summary>
        /// Returns the show_values component so that callers can keep it; the label it sits on also
        /// becomes its text field.
        /// </summary>
        public static show_values Counter(Transform parent, string name, show_values.value_type type)
        {
            var text = Label(parent, name);
            return text.gameObject.Add<show_values>(v => { v.type = type; v.text = text; });
        }

        /// <summary>
        /// The button starts on the "on" sprite with a "YES" label, and sprite_switch gets both
        /// sprites to swap between.
        /// </summary>
        static void Toggle(Transform parent, string name, bool music)
        {
            var button = Obj(name, parent);
            button.Add<Image>(i => i.sprite = Art("on"));
            Label(button.transform, name + "_label", "YES");
            button.Add<sprite_switch>(s => { s.is_music = music; s.image_1 = Art("on"); s.image_2 = Art("off"); });
        }

        /// <summary>The loading panel that loads a scene in the background (loading_text).</summary>
        public static GameObject Loading(Transform canvas)
        {
            // Holds a spinner, a random tip, and loading_text with its string, percentage, two
            // bars started at 0 and an empty objs array.
            var panel = Panel(canvas, "loading_panel");
            Obj("spinner", panel.transform).Add<rotate>(r => r.rotate_along = "-z");
            Label(panel.transform, "tip").gameObject.Add<show_random_texts>(s => s.texts = new[] { "Aim for the head.", "Barrels explode.", "Call an air strike when they swarm." });
            panel.Add<loading_text>(l =>
            {
                l.loading_string = Label(panel.transform, "loading_string", "LOADING");
                l.percentage_loaded = Label(panel.transform, "percentage", "0%");
                l.loading_bar = Bar(panel.transform, "loading_bar", 0);
                l.loading_bar_bg = Bar(panel.transform, "loading_bar_bg", 0);
                l.objs = new GameObject[0];
            });
            return panel;
        }

        /// <summary>The coin-pack store panel (nec_selection) with the counters of what is stored.</summary>
        public static GameObject Store(Transform canvas, string name, GameObject adv_panel, GameObject main_menu_panel)
        {
            // coins_count and buy_prices are five-entry arrays in the same order as the five text
            // fields; the field names count from 1 because they use i + 1, so index 0 holds 500
            // coins, "$0.99" and the fields pack_coins_1 and pack_price_1.
            var panel = Panel(canvas, name);
            panel.Add<nec_selection>(n =>
            {
                n.adv_panel = adv_panel;
                n.main_menu_panel = main_menu_panel;
                n.coins_count = new[] { 500, 1200, 2500, 5500, 12000 };
                n.buy_prices = new[] { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99" };
                n.pack_coins_text_fields = Repeat(5, i => Label(panel.transform, "pack_coins_" + (i + 1)));
                n.pack_price_text_fields = Repeat(5, i => Label(panel.transform, "pack_price_" + (i + 1)));
            });
            Counter(panel.transform, "store_coins", show_values.value_type.coins);
            Counter(panel.transform, "store_medic", show_values.value_type.medic);
            Counter(panel.transform, "store_airstrike", show_values.value_type.airstrike);
            Counter(panel.transform, "store_rocket", show_values.value_type.rocket);
            // The medic item sells one item for 150, and its price label is a child of the item.
            var item = Obj("medic_item", panel.transform).Add<purchase_meta>(p => { p.number_of_items = 1; p.price = 150; });
            item.text_label = Label(item.transform, "medic_price");
            return panel;
        }

        /// <summary>Weapon_Selection, a direct child of the canvas as inventory looks it up: upgrade
        /// rows for two weapons, the zoom read-out, the coins and the play button.</summary>
        static GameObject WeaponSelection(Transform canvas, GameObject loading)
        {
            // The nested loops make six rows, weapon_1_clip, weapon_1_damage, weapon_1_zoom and
            // then the same three for weapon_2, with names built outside the lambda; all six share
            // the one not_enough_coins panel.
            var panel = Panel(canvas, "Weapon_Selection");
            panel.Add<weapon_selection>(w => { w.total_coins_text = Label(panel.transform, "weapon_coins"); w.loading_panel = loading; });
            var not_enough = Panel(panel.transform, "not_enough_coins");
            // The not-enough-coins panel is a child of this panel and gets destroy_after with
            // is_ui_panel set.
            not_enough.Add<destroy_after>(d => d.is_ui_panel = true);
            for (int weapon = 1; weapon <= 2; weapon++)
                foreach (var kind in new[] { "clip", "damage", "zoom" })
                {
                    var row = Obj("weapon_" + weapon + "_" + kind, panel.transform);
                    row.Add<inventory>(inv =>
                    {
                        inv.weapon_number = weapon;
                        inv.inventory_name = kind;
                        inv.initial_value = 1;
                        inv.final_value = 3;
                        // Every row gets the same range of 1 to 3 and the same four prices.
                        inv.upgrade_prices = new[] { 0, 0, 100, 250 };
                        inv.upgrade_price_text = Label(row.transform, "price");
                        inv.upgrade_btn = Obj("upgrade_button", row.transform);
                        inv.bar_image = Bar(row.transform, "level_bar", 0);
                        inv.not_enough_coinobj = not_enough;
                    });
                }
            // The test component reads the Text on the zoom_level label it is added to.
            Label(panel.transform, "zoom_level").gameObject.Add<test>(t => t.zoom_level_text = t.GetComponent<Text>());
            return panel;
        }
    }
}
