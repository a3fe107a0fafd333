/*
 * Builds the menu and the level out of code. Register gives Host one builder per scene index. Each
 * builder creates objects through Make, then fills the components' public fields with the objects,
 * numbers and point lists they need. Make records every object in the shared named map. Nothing
 * here clears that map, so a name used again, such as Main Camera, Canvas or a store item, points
 * at the newest object. Register has to run before the first scene load, and Program calls it
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The two scenes as the Unity project holds them: objects, tags, inspector values and prefabs,
// built in code. Each object is kept by name in `named` so the host can press its buttons.
public static class Scenes
{
    /// <summary>
    /// Length of the per-level arrays in Level. By InGameGUI's numbering, mission 1, level 10 is
    /// level_no 30, the highest index that fits.
    /// </summary>
    public const int Levels = 31;
    public static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    public static void Register()
    {
        Host.RegisterScene(0, Menu);
        Host.RegisterScene(1, Level);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        // A repeated name overwrites the earlier entry. Both vehicles' children are called weapon,
        // so named keeps only the helicopter's.
        named[name] = g;
        return g;
    }

    static GameObject At(GameObject g, float x, float y, float z) { g.transform.localPosition = new Vector3(x, y, z); return g; }

    /// <summary>
    /// The show_values on the label writes into the Text beside it, and type picks what it shows.
    /// InGameGUI.coins_increased calls show on every show_values after a win adds coins.
    /// </summary>
    static Text Label(string name, GameObject parent, show_values.value_type type)
    {
        GameObject g = Make(name, parent);
        Text text = g.AddComponent<Text>();
        show_values values = g.AddComponent<show_values>();
        values.type = type;
        values.text = text;
        return text;
    }

    /// <summary>
    /// Creates count active children named prefix plus index: Panels("store_item_", panel, 4) gives
    /// store_item_0 to store_item_3.
    /// </summary>
    static GameObject[] Panels(string prefix, GameObject parent, int count)
    {
        GameObject[] panels = new GameObject[count];
        for (int i = 0; i < count; i++) panels[i] = Make(prefix + i, parent);
        return panels;
    }

    /// <summary>
    /// Returns the GameObject rather than the purchase_meta because store_selection.buy_medic_pack
    /// is handed the object, as Program does with named["medic_buy"].
    /// </summary>
    static GameObject Item(string name, GameObject parent, int price, int items)
    {
        purchase_meta meta = Make(name, parent).AddComponent<purchase_meta>();
        meta.price = price;
        meta.number_of_items = items;
        return meta.gameObject;
    }

    /// <summary>
    /// Menu and Level each call this, so the level's call replaces named's medic_buy, nec_panel,
    /// loading_panel and the rest. Program buys its medic pack before the level exists, so it gets
    /// the menu's item.
    /// </summary>
    static store_selection Store(GameObject panel, GameObject canvas, GameObject weapon_selection, GameObject header)
    {
        store_selection store = panel.AddComponent<store_selection>();
        store.weapon_sel_panel = weapon_selection;
        store.header_panel = header;
        store.adv_panel = Make("adv_panel", canvas);
        store.store_item = Panels("store_item_", panel, 4);
        store.store_item_button = Panels("store_item_button_", panel, 4);
        Item("medic_buy", panel, 10, 1);
        Item("air_strike_buy", panel, 20, 1);
        Item("armour_buy", panel, 30, 1);
        // Four coin amounts and four price strings. Both Text arrays are empty, so the pack has no
        // text fields to fill.
        nec_selection packs = Make("nec_panel", canvas, active: false).AddComponent<nec_selection>();
        packs.coins_count = new int[] { 100, 250, 600, 1500 };
        packs.buy_prices = new string[] { "$0.99", "$1.99", "$3.99", "$7.99" };
        packs.pack_coins_text_fields = new Text[0];
        packs.pack_price_text_fields = new Text[0];
        store.nec_panel = packs.gameObject;
        // Starts hidden. loading_screen.start_loading parses its string as a scene index, and
        // start_loading_loaded only hides this panel again.
        store.loading_panel = Make("loading_panel", canvas, active: false);
        store.loading_panel.AddComponent<loading_screen>();
        return store;
    }

    static void Music(GameObject g)
    {
        ingame_music music = g.AddComponent<ingame_music>();
        music.clip1 = new AudioClip { name = "music_1" };
        music.clip2 = new AudioClip { name = "music_2" };
        g.GetComponent<AudioSource>().clip = music.clip1;
    }

    static void Menu()
    {
        GameObject ads = Make("ads_obj", tag: "ads_obj");
        ads.AddComponent<infinite_object>();
        ads.AddComponent<UnityAdsInitializer>();
        ads.AddComponent<ads_calling>();
        ads.AddComponent<unity_ads_calling>();
        ads.AddComponent<chartboost_implementation>();
        ads.AddComponent<ad_colony_implementation>();
        ads.AddComponent<admob_implementation>();
        ads.AddComponent<billing_implementation>();
        ads.AddComponent<purchase_succeeded>();
        ads.AddComponent<Share>();
        Make("read_date").AddComponent<read_date>();
        Make("links").AddComponent<links>();
        Music(Make("music"));

        // Program reaches main_menu_1 through Camera.main, so this camera needs the MainCamera tag
        // and must hold main_menu_1.
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        play_fx fx = camera.AddComponent<play_fx>();
        fx.click_sound = new AudioClip { name = "click" };
        fx.random_Animal_sounds = new AudioClip[] { new AudioClip { name = "roar" }, new AudioClip { name = "growl" } };
        main_menu_1 menu = camera.AddComponent<main_menu_1>();

        GameObject canvas = Make("Canvas");
        menu.banner_obj = Make("banner", canvas);
        menu.banner_obj.AddComponent<admob_implementation>();
        menu.main_menu_panel = Make("main_menu_panel", canvas);
        menu.main_menu_item = Make("main_menu_item", canvas);
        Label("coins_label", menu.main_menu_item, show_values.value_type.coins);
        Label("medic_label", menu.main_menu_item, show_values.value_type.medic);
        Label("airstrike_label", menu.main_menu_item, show_values.value_type.airstrike);
        Make("remove_ads_button", menu.main_menu_item).AddComponent<can_enable>().is_remove_button = true;
        Make("more_games_button", menu.main_menu_item).AddComponent<can_enable>();
        // The header is hidden until play: its stars label first reads the prefs once they are seeded.
        menu.header_panel = Make("header_panel", canvas, active: false);
        Label("stars_label", menu.header_panel, show_values.value_type.stars);
        menu.mission_selection_panel = Make("mission_selection_panel", canvas, active: false);
        mission_sel_locking locking = menu.mission_selection_panel.AddComponent<mission_sel_locking>();
        // One locked and one unlocked panel per mission, indices 0 and 1, like Program's mission
        // argument.
        locking.mission_locked = Panels("mission_locked_", menu.mission_selection_panel, 2);
        locking.mission_unlocked = Panels("mission_unlocked_", menu.mission_selection_panel, 2);
        menu.level_selection_panel = Make("level_selection_panel", canvas, active: false);
        // Program checks this panel's activeSelf to skip the play, mission and level presses when
        // the menu already opens on weapon selection.
        menu.Weapon_Selection = Make("Weapon_Selection", canvas, active: false);
        menu.setting_menu_panel = Make("setting_menu_panel", canvas, active: false);
        foreach (string button in new string[] { "music_button", "sound_button" })
        {
            GameObject b = Make(button, menu.setting_menu_panel);
            b.AddComponent<Image>();
            sprite_switch sprites = b.AddComponent<sprite_switch>();
            sprites.image_1 = new Sprite { name = "on" };
            sprites.image_2 = new Sprite { name = "off" };
        }
        GameObject slider = Make("sensitivity_slider", menu.setting_menu_panel);
        // The slider goes with the sen_value pref, which FPSController and Program.AimAndFire both
        // use to scale drags.
        slider.AddComponent<sensitivity_value>().sen_slider = slider.AddComponent<Slider>();
        menu.rate_us_panel = Make("rate_us_panel", canvas, active: false);
        menu.rate_us_panel.AddComponent<rate_us_panel>();
        menu.want_to_rate = Make("want_to_rate", canvas);
        menu.store_penel_play = Make("store_penel_play", canvas, active: false);
        menu.store_panel = Make("store_panel", canvas, active: false);
        Store(menu.store_panel, canvas, menu.Weapon_Selection, menu.header_panel);
        // This has to come after the Store call, which is what creates nec_panel. The menu and its
        // store then share one panel.
        menu.nec_panel = named["nec_panel"];
        menu.anim = new GameObject[0];

        // Tutorial_Manager shows at most one of these five hints at a time. It shows none once the
        // Tutorial_Running pref is not 1.
        Tutorial_Manager tutorial = Make("tutorial_manager").AddComponent<Tutorial_Manager>();
        GameObject hints = Make("hints", canvas);
        tutorial.main_to_mission_hint = Make("main_to_mission_hint", hints);
        tutorial.mission_to_level_hint = Make("mission_to_level_hint", hints);
        tutorial.level_to_player_hint = Make("level_to_player_hint", hints);
        tutorial.player_to_store_hint = Make("player_to_store_hint", hints);
        tutorial.settings_to_main_hint = Make("settings_to_main_hint", hints);
    }

    static GameObject Enemy(string name, float radius)
    {
        // Program.Play picks its target from objects tagged Enemy. The sphere radius is 3 for the
        // lion and 4 for each vehicle.
        GameObject g = Host.Prefab(name);
        g.tag = "Enemy";
        g.AddComponent<SphereCollider>().radius = radius;
        g.AddComponent<SkinnedMeshRenderer>();
        g.AddComponent<enemy_offscreen>();
        return g;
    }

    static GameObject Weapon(GameObject enemy)
    {
        GameObject weapon = Make("weapon", enemy);
        weapon.AddComponent<enemy_weapon>();
        return weapon;
    }

    static GameObject Points(string name, GameObject parent, params Vector3[] points)
    {
        GameObject g = Make(name, parent);
        // Every point is named name_point, so named keeps only the last point of each group. Reach
        // the points through the group's children instead.
        foreach (Vector3 p in points) At(Make(name + "_point", g), p.x, p.y, p.z);
        return g;
    }

    static Transform[] Children(GameObject g)
    {
        Transform[] all = new Transform[g.transform.childCount];
        for (int i = 0; i < all.Length; i++) all[i] = g.transform.GetChild(i);
        return all;
    }

    static void Level()
    {
        GameObject lion = Enemy("lion", 3f);
        // lion_controller.Start sends the lion to its destination through this agent, so the agent
        // has to be added first.
        lion.AddComponent<UnityEngine.AI.NavMeshAgent>();
        lion.AddComponent<lion_controller>();
        lion.AddComponent<select_lion_gender>().lion_meshes = Panels("lion_mesh_", lion, 2);
        GameObject humvee = Enemy("humvee", 4f);
        humvee.AddComponent<UnityEngine.AI.NavMeshAgent>();
        humvee.AddComponent<humvee_controller>().weapon = Weapon(humvee);
        GameObject heli = Enemy("helicopter", 4f);
        // The helicopter has no agent, and heli_controller never moves it. Its Start sends
        // start_firing to this weapon, which by default takes 5 health every 2 seconds.
        heli.AddComponent<heli_controller>().weapon = Weapon(heli);
        GameObject bullet = Host.Prefab("bullet");
        SphereCollider bullet_collider = bullet.AddComponent<SphereCollider>();
        bullet_collider.radius = 1f;
        // GunHanddle.Shoot clones this trigger sphere at the camera and sets its target 300 units
        // along the view.
        bullet_collider.isTrigger = true;
        bullet.AddComponent<player_bullet_mover>();

        GameObject environment = Host.Prefab("environment");
        array_start_pos starts = environment.AddComponent<array_start_pos>();
        starts.array_enemy_pos = Children(Points("lion_spawn", environment, new Vector3(-25, 0, 45), new Vector3(0, 0, 60), new Vector3(25, 0, 45)));
        starts.level_elements = new int[] { 0, 0, 0 };
        starts.player_start_pos = At(Make("player_start", environment), 0, 1.5f, 0).transform;
        starts.fog_color = new Color(0.8f, 0.7f, 0.5f);
        starts.sky_box = new Material { name = "desert_sky" };
        // lion_controller matches these destinations to spawn ids: id 0 walks to (-10, 0, 25), 1
        // to (0, 0, 30), and 2 to (10, 0, 25). An id of -1, or 3 and above, gets a random one.
        environment.AddComponent<dest_positions>().dest_pos = Children(Points("lion_dest", environment, new Vector3(-10, 0, 25), new Vector3(0, 0, 30), new Vector3(10, 0, 25)));
        // enemy_spawner finds this group by its tag and uses spawned_humvees modulo 2. Humvees
        // therefore alternate between x -40 and x 40, both at z 130.
        GameObject spawn = Points("humvee_spawn", environment, new Vector3(-40, 0, 130), new Vector3(40, 0, 130));
        spawn.tag = "humvee_spawn_pos";
        spawn.AddComponent<class_of_trans>().trasn = Children(spawn);
        GameObject ends = Points("humvee_end", environment, new Vector3(-20, 0, 50), new Vector3(20, 0, 50));
        ends.tag = "humvee_end_pos";
        ends.AddComponent<class_of_trans>().trasn = Children(ends);

        // game_starter first, so it settles GameManager.level_no before GameManager reads it.
        game_starter starter = Make("game_starter").AddComponent<game_starter>();
        starter.skin = new GUISkin();
        starter.prefabs_enemy_objs = new GameObject[] { lion };
        // Entries 1 to 30 share one environment and the starter's own transform. Entry 0 stays
        // null, since level_no starts at 1.
        starter.env_array = new GameObject[Levels];
        starter.env_array_pos = new Transform[Levels];
        for (int i = 1; i < Levels; i++) { starter.env_array[i] = environment; starter.env_array_pos[i] = starter.transform; }
        // The briefing area covers the whole 1280 by 800 screen, so Program's tap at (640, 400)
        // lands inside it.
        starter.touch_to_startR = new Rect(0, 0, 1280, 800);

        GameObject player = Make("Player", tag: "Player");
        FPSInputController input = player.AddComponent<FPSInputController>();
        // GUI rects count from the top left. On an 800-pixel-high screen, Program's fire touch at
        // screen (1160, 160) becomes (1160, 640), which is inside this button's x 1080 to 1240 and
        // y 560 to 720. The zoom rect spans y 380 to 540, so that touch misses it.
        input.touchShoot = new TouchScreenVal { rect = new Rect(1080, 560, 160, 160) };
        input.touchZoom = new TouchScreenVal { rect = new Rect(1080, 380, 160, 160) };
        player.AddComponent<GunHanddle>().bullet = bullet;
        player.AddComponent<player_damage_controller>().damage_shower_texture = Make("damage_shower").AddComponent<GUITexture>();
        // As a child, the camera follows the player's turns. From here on, Camera.main and
        // named["Main Camera"] mean this camera.
        GameObject camera = Make("Main Camera", player, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<play_fx>().random_Animal_sounds = new AudioClip[] { new AudioClip { name = "roar" } };
        Music(Make("music"));

        enemy_spawner spawner = Make("enemy_spawner", tag: "enemy_spawner").AddComponent<enemy_spawner>();
        spawner.number_of_humvees = new int[Levels];
        spawner.number_of_helis = new int[Levels];
        // Humvee counts alternate between 1 and 2, and helicopters are 0 on every level_no
        // divisible by 3. So level_no 1 gets 2 humvees and 1 helicopter, and level_no 21 gets 2
        // humvees and none.
        for (int i = 0; i < Levels; i++) { spawner.number_of_humvees[i] = 1 + i % 2; spawner.number_of_helis[i] = i % 3 == 0 ? 0 : 1; }
        spawner.humvee_prefab = humvee;
        spawner.heli_prefab = heli;
        spawner.heli_points = Children(Points("heli_point", spawner.gameObject, new Vector3(-30, 25, 70), new Vector3(30, 25, 70)));

        GameObject canvas = Make("Canvas");
        // GunHanddle.Start finds InGameGUI by the ingamegui tag.
        GameObject gui = Make("ingamegui", tag: "ingamegui");
        InGameGUI in_game = gui.AddComponent<InGameGUI>();
        gui.AddComponent<GameManager>();
        store in_game_store = gui.AddComponent<store>();
        in_game.health_text = Make("health_text", canvas).AddComponent<Text>();
        // Hidden until InGameGUI.game_is_ended shows this panel or the lose panel. Program.Play
        // polls both to end its loop.
        in_game.win_panel = Make("win_panel", canvas, active: false);
        Label("win_coins_label", in_game.win_panel, show_values.value_type.coins);
        Make("double_coins", in_game.win_panel, "double_coins").AddComponent<double_coins>();
        in_game.lose_panel = Make("lose_panel", canvas, active: false);
        GameObject buttons = Make("gui_btns", canvas);
        // The same object is game_starter's gui_btns. It also carries store_item_controller, whose
        // labels show the medic_pack_count and air_strike_count prefs.
        starter.gui_btns = buttons;
        store_item_controller items = buttons.AddComponent<store_item_controller>();
        items.medic_label = Make("medic_count", buttons).AddComponent<Text>();
        items.air_strike_label = Make("air_strike_count", buttons).AddComponent<Text>();
        offscreen_controller arrows = Make("offscreen_arrows", canvas).AddComponent<offscreen_controller>();
        arrows.left_ptr = Make("left_arrow", canvas, active: false);
        arrows.right_ptr = Make("right_arrow", canvas, active: false);
        GameObject bar = Make("health_bar", canvas);
        bar.AddComponent<Image>();
        bar.AddComponent<health_bar_controller>().fg_object = Make("health_bar_fg", bar);
        in_game_store.store_panel = Make("in_game_store", canvas, active: false);
        Store(in_game_store.store_panel, canvas, Make("weapon_sel", canvas, active: false), Make("level_header", canvas));
    }
}
