// Scene 2, "level": InGameGUI with GameManager and store on the ingamegui object, the Player with
// the gun, the environment with its start, route and firing positions, the enemies and vehicles as
// prefabs (a heli whose last waypoint, after its alert, loses the level), barrels, a wooden crate,
// and what the level number brings (a building, a tank, a paratrooper and a boat, or a tower
// soldier), as a level scene file would hold them.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using DestroyIt;
using static Host.Build;

namespace Host
{
    static class LevelScene
    {
        /// <summary>
        /// These effect prefabs are filled at the start of Build and read by Soldier, Player,
        /// Debris and the other builders. The effects must therefore be made before those builders
        /// run.
        /// </summary>
        static GameObject blood, explosion, smoke, enemy_bullet;

        public static void Build()
        {
            // A level_no of 0 is treated as level 1, so that case also gets level 1's extras, such
            // as the building.
            int level = GameManager.level_no == 0 ? 1 : GameManager.level_no;
            blood = Effect("blood");
            explosion = Effect("explosion");
            smoke = Effect("smoke");
            enemy_bullet = Engine.MakePrefab(Obj("enemy_bullet").Add<enemy_bullet_mover>().gameObject);
            // The rocket prefab is made here and handed only to the humvee's weapon below.
            var enemy_rocket = Engine.MakePrefab(Obj("enemy_rocket").Add<enemy_rocket_mover>(r => { r.speed = 60; r.damage = 20; r.explosion = explosion; }).gameObject);

            Sounds();
            // Environment must come before Player, because the player is placed at the start
            // position it returns. Player must come before Gui, which reads the player's Gun.
            var env = Environment(level);
            var player = Player(env.player_start_pos.position);
            Obj("rocket_damage_controller", tag: "rocket_damage_controller").Add<rocket_damage_controller>(r => { r.min_explode_distance = 6; r.max_explode_distance = 15; r.explosion = explosion; });
            var jet = Engine.MakePrefab(Obj("jet").Add<air_strike_movement>().gameObject);
            Obj("store_item_controller", tag: "store_item_controller").Add<store_item_controller>(s => s.jet = jet);

            // The 3 x 2 x 5 box is raised by 1, so the humvee sits on its origin.
            var humvee = Obj("humvee", tag: "Enemy").Box(3, 2, 5, 1).gameObject;
            humvee.Add<NavMeshAgent>();
            var weapon = Obj("weapon", humvee.transform, y: 2);
            // Rockets are given on even levels only: level 2 gives true and level 3 gives false.
            weapon.Add<enemy_weapon_controller>(w => { w.min_distance = 60; w.bullet_prefab = enemy_bullet; w.rocket_prefab = enemy_rocket; w.bullet_pos = weapon.transform; w.has_rocket = level % 2 == 0; w.fire_rate = 1; });
            humvee.Add<humvee_controller>(h => { h.weapon = weapon; h.destroyed_car = Effect("humvee_wreck"); h.air_strike_explosion = explosion; });

            var heli = Obj("heli", tag: "metal").Box(4, 2, 8).gameObject;
            Obj("gunner", heli.transform, y: -1).Add<look_at_player>();
            // The crew member is made by Soldier, so it has a head and enemy_damage, but it is
            // untagged and hangs one unit below the heli.
            heli.Add<heli_controller>(h => h.enemy_in_tower = new[] { Soldier("crew", heli.transform, "Untagged", y: -1) });
            heli.Add<Destructible>(d => d.destroyedForm = Effect("heli_wreck"));
            heli.Add<heli_to_look>();
            heli.Add<bird_movement_1>();

            // This soldier is a template. Its movement and its attack both take the Animator on
            // the "model" child. The attack starts disabled and fires from the child named
            // "muzzle".
            var soldier = Soldier("soldier", null, "enemy_soldier");
            soldier.Add<NavMeshAgent>();
            soldier.Add<enemy_movement2>(m => m.anim_controller = soldier.GetComponentInChildren<Animator>());
            soldier.Add<enemy_attacking_1>(a => { a.anim_controller = soldier.GetComponentInChildren<Animator>(); a.bullet_prefab = enemy_bullet; a.bullet_fire_pos = soldier.transform.Find("muzzle"); a.enabled = false; });
            soldier.Add<enemy_properties>();
            Obj("enemy_spawner").Add<enemy_spawner>(s =>
            {
                s.enemy_soldier_prefab = Engine.MakePrefab(soldier);
                s.humvee_prefab = Engine.MakePrefab(humvee);
                s.heli_prefab = Engine.MakePrefab(heli);
                // Each table has 121 entries, indexed 0 to 120 and computed with integer division.
                // For example, entry 25 gives 4 waves, at most 6, no humvee (25 % 3 is 1) and one
                // heli (25 % 5 is 0). Entry 0 gives 2 waves, at most 4, one humvee and one heli.
                s.number_of_waves = Repeat(121, l => 2 + l / 10);
                s.max_number_of_waves = Repeat(121, l => 4 + l / 10);
                s.number_of_humvees = Repeat(121, l => l % 3 == 0 ? 1 : 0);
                s.number_of_helis = Repeat(121, l => l % 5 == 0 ? 1 : 0);
            });

            // The two barrels stand at (-5, 0, 46) and (8, 0, 52). Each box is raised by 0.75 so
            // it rests on the ground. When destroyed, each uses barrel debris and smoke.
            for (int i = 0; i < 2; i++)
                Obj("barrel_" + i, tag: "explosion_barrel", x: i == 0 ? -5 : 8, z: i == 0 ? 46 : 52).Box(1, 1.5f, 1, 0.75f).gameObject
                    .Add<on_barrel_explode>(b => { b.is_barrel = true; b.explosion_particles = explosion; b.explode_points = b.transform; b.destroy_prefab = new[] { Debris("barrel_debris"), smoke }; });
            // The extras depend on the level's last digit: 1 adds a building, 2 a tank, 3 two
            // paratroopers and a boat, 4 a tower soldier. Digits 0 and 5 to 9 add none; level 11,
            // for example, gets the building again.
            if (level % 10 == 1) Building();
            if (level % 10 == 2) Tank();
            if (level % 10 == 3) { Paratrooper("paratrooper", 5); Paratrooper("paratrooper_2", 12); Boat(); }
            if (level % 10 == 4) TowerSoldier();
            Obj("agent").Add<AgentController>(a => a.pointer = Engine.MakePrefab(Obj("pointer")));
            // The GUI is built last because it reads objects made above, such as the player's
            // rocket launcher.
            Gui(player);
        }

        static void Sounds()
        {
            // The clips carry only names. The component plays them through an AudioSource added to
            // its own object.
            var sound = Obj("interactive_sound", tag: "interactive_sound");
            sound.Add<interactive_sound>(s =>
            {
                s.source = sound.Add<AudioSource>();
                s.request_air_support = new AudioClip { name = "request_air_support" };
                s.enemy_die = new AudioClip { name = "enemy_die" };
                s.you_spotted = new AudioClip { name = "you_spotted" };
                s.building_blast = new AudioClip { name = "building_blast" };
                s.barrel_shot = new AudioClip { name = "barrel_shot" };
                s.wood_hit = new AudioClip { name = "wood_hit" };
            });
            var music = Obj("ingame_music", tag: "ingame_music");
            // The music source loops and gets three tracks, named track_0 to track_2.
            music.Add<ingame_music>(m => { m.source = music.Add<AudioSource>(a => a.loop = true); m.tracks = Repeat(3, i => new AudioClip { name = "track_" + i }); });
        }

        static array_start_pos Environment(int level)
        {
            var env = Obj("env", tag: "env");
            var start = env.Add<array_start_pos>(a =>
            {
                // The three enemy starts lie at x -10, 0 and 10, all at z 50. The player start is
                // 2 units up at the centre.
                a.array_enemy_pos = Repeat(3, i => Obj("enemy_start_" + i, env.transform, x: -10 + 10 * i, z: 50).transform);
                a.player_start_pos = Obj("player_start", env.transform, y: 2).transform;
            });
            env.Add<env_start_meta>(m =>
            {
                m.skyboxes = Repeat(3, i => new Material { name = "sky_" + i });
                m.ambient_color = new[] { new Color(0.8f, 0.8f, 0.7f), new Color(0.6f, 0.5f, 0.4f), new Color(0.3f, 0.3f, 0.5f) };
                m.start_effects_type = env_start_meta.start_effects.random_after;
                m.random_after_no = 10;
                // The eleven entries cycle 0, 1, 2, 0, ..., so each stays within 0 to 2, the index
                // range of the three skyboxes and ambient colours above.
                m.public_seq_array = Repeat(11, i => i % 3);
                m.dir_light = Obj("sun", env.transform).Add<Light>();
            });
            env.Add<env_component_toner>();
            // The only mission start is the same transform as the player start.
            Obj("mission_starts", env.transform).Add<player_start>(p => p.mission_start_transform = new[] { start.player_start_pos });
            Obj("ground", env.transform, "sand", y: -0.5f).Box(400, 1, 400).gameObject.Add<MeshRenderer>();
            Obj("lake", env.transform, "water", x: 60, z: 120).Box(40, 1, 40).gameObject.Add<MeshCollider>();
            // Turned 180 degrees, this point at z 100 faces back along -z toward the player start.
            Obj("lookingpos", env.transform, "lookingpos", z: 100).transform.rotation = Quaternion.Euler(0, 180, 0);
            Obj("look", env.transform, "look", z: 10);
            Obj("signpost", env.transform, x: 4, z: 20).Add<lookat>();
            Obj("crate", env.transform, "wood", x: 8, z: 3).Box(1, 1, 1, 0.5f);

            var wand = Obj("dest_wand", env.transform, "dest_wand");
            // The twelve wander points run along x from -30 to 25 in steps of 5, with z cycling
            // through 45, 50 and 55.
            wand.Add<position_distributor>(p => p.wandering_pos = Repeat(12, i => Obj("wander_" + i, wand.transform, x: -30 + 5 * i, z: 45 + i % 3 * 5).transform));
            wand.Add<array_class_of_trans>(a => a.class_of_trans_array = Repeat(3, r =>
            {
                var route = Obj("route_" + r, wand.transform);
                // The waypoints of route r sit at x = -10 + 10r + 4w - 4 and z = 50 - 5w. Route 0
                // gives x -14, -10 and -6 at z 50, 45 and 40. The middle waypoint of each route
                // therefore shares the x of enemy start r.
                return route.Add<class_of_trans>(c => c.trasn = Repeat(3, w => Obj("waypoint_" + r + "_" + w, route.transform, x: -10 + 10 * r + 4 * w - 4, z: 50 - 5 * w).Add<draw_gizmos>().transform));
            }));
            var dest = Obj("dest_pos", env.transform, "dest_pos");
            dest.Add<dest_positions>(d => d.dest_pos = Repeat(4, i =>
            {
                // The four covers lie at x -15, -5, 5 and 15, all at z 35. Even ones are blockers
                // and odd ones are pillars, and each has a next point one unit to its right.
                var cover = Obj("cover_" + i, dest.transform, x: -15 + 10 * i, z: 35);
                cover.Add<target_properties>(t => { t.is_blocker = i % 2 == 0; t.is_pillar = i % 2 == 1; t.pillar_destinations = new[] { Obj("pillar_next_" + i, cover.transform, x: 1).transform }; });
                return cover.transform;
            }));
            Route(env.transform, "humvee_spawn_pos", 0, 120);
            Route(env.transform, "humvee_end_pos", 0, 40);
            Route(env.transform, "heli_spawn_pos", 30, 150);
            var heli_route = Obj("heli_wandering_pos", env.transform, "heli_wandering_pos");
            // The heli points sit at x -40, 0 and 40, 30 up, at z 100, 90 and 80. Only the second
            // can alert and only the third can fail the level.
            for (int i = 0; i < 3; i++)
                Obj("heli_point_" + i, heli_route.transform, x: (i - 1) * 40, y: 30, z: 100 - 10 * i).Add<speed_giver>(s => { s.speed = 12; s.can_alert = i == 1; s.can_fail_level = i == 2; });
            var boat_route = Obj("boat_wandering_pos", env.transform, "boat_wandering_pos");
            // The boat points lie at (40, 100), (70, 100), (40, 130) and (70, 130). Point 1 can
            // alert, and point 3 is the interjection point.
            for (int i = 0; i < 4; i++)
                Obj("boat_point_" + i, boat_route.transform, x: 40 + i % 2 * 30, z: 100 + i / 2 * 30).Add<speed_giver>(s => { s.speed = 8; s.interjection_point = i == 3; s.can_alert = i == 1; });
            return start;
        }

        static void Route(Transform parent, string tag, float y, float z)
        {
            var holder = Obj(tag, parent, tag);
            // The holder carries the tag, and its children use it as a name prefix. The two points
            // lie at x -40 and 40 at the given height and depth.
            holder.Add<class_of_trans>(c => c.trasn = Repeat(2, i => Obj(tag + "_" + i, holder.transform, x: i == 0 ? -40 : 40, y: y, z: z).transform));
        }

        static GameObject Player(Vector3 position)
        {
            var player = Obj("Player", tag: "Player", x: position.x, y: position.y, z: position.z);
            player.Add<MouseLook>();
            player.Add<FPSInputController>();
            // The camera sits at the player's origin with no offset, so aiming from the camera's
            // position matches the player's own position.
            var cam = Obj("Main Camera", player.transform, "MainCamera");
            cam.Add<Camera>();
            cam.Add<GameManager1>(g => g.click_sound = cam.Add<AudioSource>(a => a.clip = new AudioClip { name = "click" }));
            var gun = Obj("gun", cam.transform, "gun");
            var rocket = Obj("rocket", tag: "Bullet").Add<player_bullet_mover>(b => { b.is_rocket = true; b.explosion = explosion; b.water_effect_prefab = Effect("splash"); }).gameObject;
            // The rocket's small trigger box and its Damage of 100 are set before it is made a
            // prefab.
            rocket.Add<BoxCollider>(c => { c.size = new Vector3(0.3f, 0.3f, 0.3f); c.isTrigger = true; });
            rocket.Add<Damage>(d => d.Damage = 100);
            Engine.MakePrefab(rocket);
            var bullet = Engine.MakePrefab(Obj("bullet").Add<player_bullet_mover>(b =>
            {
                b.explosion = explosion;
                b.sand_effect_prefab = Effect("sand_puff");
                b.water_effect_prefab = Effect("splash");
                b.wood_effect_prefab = Effect("splinters");
                b.metal_effect_prefab = Effect("sparks");
                // Each surface the bullet can hit has its own effect prefab: sand, water, wood and
                // metal, plus a separate bullet hole for metal impacts.
                b.metal_effect_prefab_impact = Effect("bullet_hole");
            }).gameObject);
            gun.Add<Gun>(g =>
            {
                g.bullet_prefab = bullet;
                g.rocket_prefab = rocket;
                g.fire_pos = Obj("muzzle", gun.transform, x: 0.3f, y: -0.3f, z: 0.5f).transform;
                g.gun_model = Obj("sniper_rifle", gun.transform);
                // The rocket launcher starts inactive beside the sniper rifle. Gui later hands the
                // same object to InGameGUI.
                g.rocket_launcher = Obj("rocket_launcher", gun.transform, active: false);
            });
            return player;
        }

        /// <summary>A soldier's body: collider, health, blood, arrow, health display, skin and
        /// animator, as every kind of soldier has it; and enemy_damage with its head (tag body), but
        /// for the paratrooper, whose enemy_controller takes its damage itself.</summary>
        static GameObject Soldier(string name, Transform parent, string tag, float x = 0, float y = 0, float z = 0, bool damage = true)
        {
            // The body box spans heights 0 to 1.6. The head box, centred at 1.8 with size 0.4,
            // spans 1.6 to 2.0 and so sits right on top of it.
            var body = Obj(name, parent, tag, x: x, y: y, z: z);
            body.Box(0.8f, 1.6f, 0.8f, 0.8f);
            if (damage) Obj("head", body.transform, "body", y: 1.8f).Box(0.4f, 0.4f, 0.4f);
            Obj("arrow", body.transform, y: 3).Add<Arrow_disable>();
            // Later builders find the muzzle, the arrow and the health object by these child
            // names.
            Obj("muzzle", body.transform, y: 1.4f, z: 0.5f);
            var skin = Obj("skin", body.transform);
            skin.Add<SkinnedMeshRenderer>();
            skin.Add<change_textures>(c => c.textures = Repeat(3, i => new Texture { name = "camo_" + i }));
            body.Add<texture_no>(t => t.obj = skin);
            var health = Obj("health", body.transform, y: 2.5f);
            // The health bar is a filled image on the health object itself, and it is handed to
            // health_display.
            health.Add<health_display>(h => h.bar = health.Add<Image>(i => i.type = Image.Type.Filled));
            var animator = Obj("model", body.transform).Add<Animator>();
            // Both hit states need being_hit. With mover_speed 0.05 both conditions hold; with 0.5
            // only hit_state does.
            animator.AddState("hit_state_2", "hit_tag", 0.5f, a => a.GetBool("being_hit") && a.GetFloat("mover_speed") < 0.11f);
            animator.AddState("hit_state", "hit_tag", 0.5f, a => a.GetBool("being_hit"));
            animator.AddState("first_reaction_state", "reaction_tag", 0.8f, a => a.GetBool("being_react"));
            // The speed must be strictly between 0 and 0.11, so a speed of exactly 0 does not
            // match this state.
            animator.AddState("idle_state", "idle_tag", 2, a => a.GetFloat("mover_speed") > 0 && a.GetFloat("mover_speed") < 0.11f);
            animator.AddState("look_here_there", "look_here_there_tag", 2, a => a.GetBool("look_here_there"));
            animator.AddState("idle_look", "idle_look_tag", 2, a => a.GetBool("idle_look"));
            animator.AddState("firing_stand", "firing_stand_tag", 1.5f, a => a.GetBool("crouch") || a.GetBool("start_fire_for_pillar"));
            // This is the only state marked as looping.
            animator.AddState("idle_pillar", "idle_for_pillar", 1, a => a.GetBool("idle_pillar"), loop: true);
            // The same explosion prefab fills both the explosion and the barrel explosion fields.
            if (damage) body.Add<enemy_damage>(d =>
            {
                d.blood_prefab = blood;
                d.explosion_prefeb = explosion;
                d.barrel_explosion = explosion;
                d.smoke_explosion = smoke;
                d.health_dis_contrl = health;
            });
            return body;
        }

        static GameObject Debris(string name)
        {
            var debris = Obj(name);
            debris.Add<upperja>(u => u.parts = Repeat(3, i =>
            {
                // The three parts sit at x -1, 0 and 1, one unit up, and each has a Rigidbody and
                // a force component.
                var part = Obj(name + "_part_" + i, debris.transform, x: i - 1, y: 1);
                part.Add<Rigidbody>();
                part.Add<force_to_rigidbody>();
                return part;
            }));
            debris.Add<destroy_after>(d => d.destroy_time = 5);
            // The dust child is set to go after 8, while the whole debris is set to go after 5.
            Obj(name + "_dust", debris.transform).Add<disbale_parent>().gameObject.Add<destroy_after>(d => d.destroy_time = 8);
            return Engine.MakePrefab(debris);
        }

        static void Building()
        {
            var building_soldier = Soldier("building_soldier", null, "enemy_soldier");
            // This soldier is only a template for the building's spawner. Its agent moves at speed
            // 4.
            building_soldier.Add<NavMeshAgent>(n => n.speed = 4);
            building_soldier.Add<enemy_movement1>();
            building_soldier.Add<My_Spawner_Is>();
            // The building carries the barrels' tag and their explode component, flagged as a
            // building. Its 10 x 12 x 10 box is raised by 6 so it rests on the ground.
            var building = Obj("building", tag: "explosion_barrel", x: 25, z: 60).Box(10, 12, 10, 6).gameObject;
            building.Add<on_barrel_explode>(b => { b.is_building = true; b.explosion_particles = explosion; b.explode_points = building.transform; b.destroy_prefab = new[] { Debris("building_debris"), smoke }; });
            building.Add<Building_Enemy_Spawner>(b =>
            {
                // The pointer starts inactive, 14 units up, which is above the building's 12-unit
                // top.
                b.pointer = Obj("building_pointer", building.transform, y: 14, active: false);
                b.enemy_Prefab = Engine.MakePrefab(building_soldier);
                b.enemy_Spawning_Position = Obj("spawn_point", building.transform, z: -6);
                b.enemy_destinaiton_positions = new Transform[0];
            });
        }

        static void Tank()
        {
            var tank = Obj("tank", tag: "enemy_soldier", x: -20, z: 55).Box(4, 2, 6, 1).gameObject;
            tank.Add<on_barrel_explode>(b =>
            {
                b.is_tank = true;
                b.explosion_particles = explosion;
                // The tank explodes from its turret, 2 units up. Its pointer starts inactive above
                // it.
                b.explode_points = Obj("turret", tank.transform, y: 2).transform;
                b.destroy_prefab = new[] { Effect("tank_wreck") };
                b.pointer = Obj("tank_pointer", tank.transform, y: 5, active: false);
            });
        }

        static void Paratrooper(string name, float x)
        {
            // Built without enemy_damage or a head, because enemy_controller takes the damage. The
            // Rigidbody is kinematic with no gravity.
            var para = Soldier(name, null, "enemy_soldier", x: x, z: 40, damage: false);
            para.Add<Rigidbody>(r => { r.isKinematic = true; r.useGravity = false; });
            para.GetComponentInChildren<Animator>().gameObject.Add<Animation>();
            para.Add<enemy_controller>(c =>
            {
                c.animations = new[] { "idle", "walk", "run", "hit", "die", "shoot", "fall", "land" };
                // The Animation is found on the model child, where it was added next to the
                // Animator just above.
                c.anim = para.GetComponentInChildren<Animation>();
                c.bullet_prefab = enemy_bullet;
                c.bullet_fire_pos = para.transform.Find("muzzle");
                c.blood_prefab = blood;
                c.blood_ins_pos = para.transform;
                c.air_strike_explosion = explosion;
                c.arrow_ptr = para.transform.Find("arrow").gameObject;
                // The muzzle, arrow and health objects are the children that Soldier created under
                // these names.
                c.health_dis_contrl = para.transform.Find("health").gameObject;
                c.is_paratrooper = true;
                c.parachute_obj = Obj("parachute", para.transform, y: 3);
            });
        }

        static void Boat()
        {
            Obj("boat", x: 40, z: 100).Add<bird_movement_Boat>();
        }

        static void TowerSoldier()
        {
            // This soldier stands 8 units up. Its Rigidbody is left at its defaults, unlike the
            // paratrooper's.
            var tower = Soldier("tower_soldier", null, "enemy_soldier", x: -12, y: 8, z: 45);
            tower.Add<Rigidbody>();
            var anim = tower.GetComponentInChildren<Animator>().gameObject.Add<Animation>();
            tower.Add<Parachute>(p => p.parachute = Obj("parachute", tower.transform, y: 3));
            tower.Add<enemy_movement_tower>();
            // The attack starts disabled and uses the Animation added to the model child.
            tower.Add<enemy_attacking_tower>(a => { a.anim = anim; a.enabled = false; });
        }

        static void Gui(GameObject player)
        {
            var ingame = Obj("ingamegui", tag: "ingamegui");
            var gui = ingame.Add<InGameGUI>();
            // InGameGUI, GameManager and store share the one ingamegui object.
            ingame.Add<GameManager>();
            ingame.Add<store>();
            var canvas = Obj("Canvas").transform;

            // Only the in-game panel and the more-games panel start active; every other Panel
            // below starts inactive.
            gui.ingame_penel = Panel(canvas, "ingame_panel", true);
            var hud = gui.ingame_penel.transform;
            gui.health_img = Bar(hud, "health_bar");
            // Both health bar variants start inactive.
            gui.red_health = Obj("red_health", hud, active: false).Add<Image>(i => i.sprite = Art("red_bar"));
            gui.blue_health = Obj("blue_health", hud, active: false).Add<Image>(i => i.sprite = Art("blue_bar"));
            gui.health_value_count = Label(hud, "health_value");
            gui.enemies_killed_count = Label(hud, "enemies_killed");
            gui.air_strike_count = Label(hud, "air_strikes");
            gui.medi_kit_count = Label(hud, "medic_kits");
            gui.armour_label = Obj("armour", hud, active: false);
            gui.armour_value_count = Label(gui.armour_label.transform, "armour_value");
            gui.rocket_count_left = Obj("rockets_left", hud, active: false);
            gui.rocket_count = Label(gui.rocket_count_left.transform, "rocket_count");
            gui.out_of_rockets = Obj("out_of_rockets", hud, active: false);
            gui.cross = Obj("crosshair", hud);
            gui.zoom_btn = Obj("zoom_button", hud);
            gui.medik_Glimer = Obj("medic_glimmer", hud, active: false);
            gui.gunner_sprite = Art("gunner");
            gui.rocket_sprite = Art("rocket");
            var switcher = Obj("switch_gun_button", hud);
            switcher.Add<Image>(i => i.sprite = gui.gunner_sprite);
            gui.but = switcher.Add<Button>();
            Obj("fire_button", hud).Add<Image>().gameObject.Add<continous_clicked>();
            var zoom = Obj("zoom_slider", hud);
            zoom.Add<radial_slider_zoom>(r => { r.button = new GameObject("zoom_knob", typeof(RectTransform)).transform as RectTransform; r._bar = Bar(zoom.transform, "zoom_fill", 0); });
            // The knob is created without a parent inside the setter. It is parented here, after
            // Add returns, keeping its local placement.
            zoom.GetComponent<radial_slider_zoom>().button.SetParent(zoom.transform, false);

            gui.pause_panel = Panel(canvas, "pause_panel");
            gui.level_success_panel = Panel(canvas, "level_success_panel");
            var success = gui.level_success_panel.transform;
            gui.game_end_total_coins = Label(success, "total_coins");
            gui.game_end_enimies_killed_count = Label(success, "enemies_killed_total");
            gui.game_end_headshot_count = Label(success, "headshots");
            Obj("double_coins_button", success, "double_coins").Add<double_coins>();
            gui.doubled_panel = Panel(canvas, "doubled_panel");
            gui.double_coins_text = Label(gui.doubled_panel.transform, "doubled_coins");
            gui.level_fail_panel = Panel(canvas, "level_fail_panel");
            gui.adv_obj = Panel(canvas, "adv_panel");
            gui.more_game_panal = Panel(canvas, "more_game_panel", true);
            // The store panel is built by MenuScene and given the ads panel made just above.
            gui.store_panel = MenuScene.Store(canvas, "store_panel", gui.adv_obj, null);
            gui.rate_us_panel = Panel(canvas, "rate_us_panel");
            gui.rate_us_panel.Add<rate_us_panel>();
            gui.rate_us_check = Panel(canvas, "rate_us_check");
            gui.scrath_panel = Panel(canvas, "scratch_panel");
            gui.share_us_panel = Panel(canvas, "share_us_panel");
            gui.share_added_coins = Panel(canvas, "share_added_coins");
            gui.some_coins_panel = Panel(canvas, "some_coins_panel");
            gui.not_enough_panel = Panel(canvas, "not_enough_panel");
            Obj("nec_coins", gui.not_enough_panel.transform, "nec_coins").Add<double_coins>();
            gui.loading_obj = MenuScene.Loading(canvas);
            gui.Introduce_Buildings_panel = Tutorial(canvas, "building_tutorial");
            gui.Introduce_Tanks_Panel = Tutorial(canvas, "tank_tutorial");
            gui.Introduce_Medikit_Panel = Tutorial(canvas, "medikit_tutorial");
            // The launcher is taken from the player's Gun, so Player must already have been built.
            gui.rocket_launcher_obj = player.GetComponentInChildren<Gun>().rocket_launcher;

            var fader = Obj("screen_fader", canvas).Add<Image>(i => { i.color = Color.black; i.enabled = false; });
            fader.gameObject.Add<UIFader>(f => f.img = fader);
            var fade = Panel(canvas, "kill_fade");
            // As a Panel this fade starts inactive. Its image is red with alpha 0.
            fade.Add<curve_fadeout_image>(c => c.image = fade.Add<Image>(i => i.color = new Color(1, 0, 0, 0)));
            Obj("enemy_effect").Add<enemy_effect_controller>(e => e.fade_in_object = fade);
            player.Add<player_damage_controller>(p =>
            {
                p.damage_shower_texture = Obj("damage_overlay", player.transform).Add<GUITexture>();
                p.scraths = gui.scrath_panel;
                p.ingame_panel = gui.ingame_penel;
                p.ragdol_player = Effect("player_ragdoll");
                // Empty array: no positions are given for shooting the heli.
                p.pos_to_shoot_heli = new GameObject[0];
            });
        }

        static GameObject Tutorial(Transform canvas, string name)
        {
            var panel = Panel(canvas, name);
            // Each tutorial is an inactive panel. Its Animator has a go_back state driven by the
            // go_back bool, plus a plain ok_button child.
            panel.Add<Animator>(a => a.AddState("go_back", "go_back", 1, x => x.GetBool("go_back")));
            Obj("ok_button", panel.transform);
            return panel;
        }
    }
}
