/*
 * Plays whole levels as a player would. Program reaches a level through the menu and store, taps
 * the briefing, and aims and fires, while Host.Step, Steps and Run advance frames. Each test then
 * checks the outcome through named scene objects, tags, the health label, GameManager counters and
 * PlayerPrefs. Gui, Player and Health look these up again on each use, so they follow whichever
 * level is loaded at the time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static InGameGUI Gui { get { return Get<InGameGUI>("ingamegui"); } }
    static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
    static string Health { get { return Label("health_text"); } }

    [Fact]
    public void Level_start_places_everything_and_waits_for_the_briefing_tap()
    {
        Program.ToLevel(0, 2);
        // Before the briefing tap the game is paused, the GUI mode is -1 and the on-screen buttons
        // are hidden.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(-1, Gui.Mode);
        Assert.False(Named("gui_btns").activeSelf);
        // One lion at each of the three spawn points, the last one included.
        float[] xs = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.transform.position.x).OrderBy(x => x).ToArray();
        Assert.Equal(new float[] { -25, 0, 25 }, xs);
        Assert.True(Player.transform.position == new Vector3(0, 1.5f, 0));
        Assert.Equal(0.8f, RenderSettings.fogColor.r);
        Assert.Equal("desert_sky", RenderSettings.skybox.name);
        Program.TapBriefing();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(OperationMode.MODE_PLAYING, Gui.Mode);
        Assert.True(Named("gui_btns").activeSelf);
        store in_game = Get<store>("ingamegui");
        in_game.store_pressed();
        Host.Step();
        Assert.True(in_game.is_store_selected);
        Assert.Equal(0f, Time.timeScale);
        // With only a first-person camera, buying armour still opens the coin packs when short.
        Named("Main Camera").tag = "first_person_cam";
        Get<store_selection>("in_game_store").buy_armour_pack(Named("armour_buy"));
        Assert.True(Named("nec_panel").activeSelf);
        Get<store_selection>("in_game_store").play_btn_pressed();
        Assert.False(in_game.is_store_selected || Named("loading_panel").activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Fire_button_sends_bullets_along_the_aim_that_kill_what_they_meet()
    {
        Program.ToLevel(0, 2);
        Program.TapBriefing();
        Program.AimAndFire(0, 0);
        // Firing right after the briefing is not yet permitted, so no bullet appears until some
        // frames have passed.
        Assert.Empty(Object.FindObjectsOfType(typeof(player_bullet_mover)));
        Host.Steps(20);
        Program.AimAndFire(0, 0);
        player_bullet_mover bullet = (player_bullet_mover)Object.FindObjectOfType(typeof(player_bullet_mover));
        // The bullet aims 300 units straight ahead from the player's starting position (0, 1.5,
        // 0).
        Assert.True(bullet.target == new Vector3(0, 1.5f, 300));
        for (int i = 0; i < 20; i++) Program.AimAndFire(0, 0);
        // Of the 22 shots fired, enough hit the lion straight ahead to kill it, leaving two of the
        // three.
        Assert.Equal(1, GameManager.soldier_killed);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void Zoom_toggles_on_release_and_dragging_turns_by_the_sensitivity()
    {
        Playing();
        // Touch positions count from the bottom, so y = 800 - 460 puts the touch at GUI y 460 on
        // the stub's 800-pixel-high screen.
        Touch zoom = new Touch { phase = TouchPhase.Ended, position = new Vector2(1160, 800 - 460) };
        Input.SetTouches(zoom);
        Host.Step();
        // Each release over the zoom button toggles the field of view, from 60 to 20 and back.
        Assert.Equal(20f, Camera.main.fieldOfView);
        Input.SetTouches(zoom);
        Host.Step();
        Assert.Equal(60f, Camera.main.fieldOfView);
        PlayerPrefs.SetFloat("sen_value", 1f);
        Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(100, 0) });
        Host.Step();
        // At sensitivity 1, a drag of 100 pixels turns the player 5 degrees, which is 0.05 degrees
        // per pixel.
        Assert.Equal(5f, Player.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void Humvees_drive_stop_and_fire_and_each_kill_counts_once()
    {
        Playing(0, 1);
        Run(4.5f);
        humvee_controller[] humvees = (humvee_controller[])Object.FindObjectsOfType(typeof(humvee_controller));
        heli_controller heli = (heli_controller)Object.FindObjectOfType(typeof(heli_controller));
        Assert.Equal(2, humvees.Length);
        Vector3 start = humvees[0].transform.position;
        Run(20f);
        Vector3 stopped = humvees[0].transform.position;
        // The humvees drive more than 50 units in 20 s and then stand still for the next second.
        // Health below 100 shows they fired.
        Assert.True(Vector3.Distance(start, stopped) > 50f);
        Run(1f);
        Assert.True(stopped == humvees[0].transform.position);
        Assert.True(int.Parse(Health) < 100);

        humvees[0].damage(100);
        Host.Step();
        Assert.True(humvees[0] == null);
        // Damage to a humvee that is already destroyed, and a third hit on the helicopter after 60
        // + 40 have killed it, must not add to the counters.
        humvees[0].damage(100);
        heli.damage(60);
        heli.damage(40);
        heli.damage(40);
        Host.Step();
        Assert.Equal(1, GameManager.humvee_destroyed);
        Assert.Equal(1, GameManager.heli_destroyed);
        Assert.True(humvees[0] == null && heli == null);
        // The air strike destroys the remaining humvee, which raises the count to 2.
        Get<store_item_controller>("gui_btns").air_strike_pressed();
        Assert.Equal(2, GameManager.humvee_destroyed);
        Assert.Equal("2", Label("air_strike_count"));
    }

    [Fact]
    public void Player_hits_respect_the_invulnerability_window_and_the_medic_kit_heals()
    {
        Playing();
        player_damage_controller player = Player.GetComponent<player_damage_controller>();
        player.make_damage(5);
        // The second hit of 5 lands inside the invulnerability window and is ignored, so health is
        // 95, not 90.
        player.make_damage(5);
        Assert.Equal("95", Health);
        // After 1.3 s the window has closed, and the next hit of 5 counts.
        Run(1.3f);
        player.make_damage(5);
        Assert.Equal("90", Health);
        // A hit of 12 or more lands inside the window.
        player.make_damage(12);
        Assert.Equal("78", Health);
        Get<store_item_controller>("gui_btns").medic_pressed();
        Assert.Equal("100", Health);
        Assert.Equal(2, PlayerPrefs.GetInt("medic_pack_count"));
        player.make_damage(100);
        Run(0.5f);
        Assert.True(Named("lose_panel").activeSelf);
        Assert.NotEqual(OperationMode.MODE_PLAYING, Gui.Mode);
    }

    [Fact]
    public void Armour_absorbs_damage_for_one_level_only()
    {
        PlayerPrefs.SetInt("armour_selected", 2);
        Playing();
        Player.GetComponent<player_damage_controller>().make_damage(5);
        // Health starts at 240 here, as 235 + 5 shows. The choice is then cleared to -1, so the
        // next level starts without armour.
        Assert.Equal("235", Health);
        Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
    }

    [Fact]
    public void Winning_unlocks_the_next_level_pays_coins_and_stars_and_next_goes_to_weapons()
    {
        Playing(1, 3);
        Assert.True(Program.Play());
        Assert.Equal(14, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal(50, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal('3', PlayerPrefs.GetString("stars_value1")[13]);
        // Next returns to the menu, level 0, straight onto weapon selection, with
        // make_weapon_selection cleared.
        Gui.next_level_pressed();
        Assert.Equal(24, GameManager.level_no);
        Host.Step();
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Named("Weapon_Selection").activeSelf);
        Assert.False(GameManager1.make_weapon_selection);
    }

    [Fact]
    public void Next_after_the_last_level_falls_back_to_level_one_and_saves_it_as_level_one()
    {
        Playing(1, 10);
        Assert.True(Program.Play());
        Gui.next_level_pressed();
        Host.Step();
        Playing(1, 10);
        // Entering mission 1, level 10 again after pressing Next from it gives level_no 1. The win
        // is then stored at index 1 of stars_value1, and levels_unlocked stays at 21.
        Assert.Equal(1, GameManager.level_no);
        Assert.True(Program.Play());
        Assert.Equal('3', PlayerPrefs.GetString("stars_value1")[1]);
        Assert.Equal(21, PlayerPrefs.GetInt("levels_unlocked"));
    }

    [Fact]
    public void A_poorer_win_keeps_the_best_stars_and_a_loss_unlocks_nothing()
    {
        Menu();
        PlayerPrefs.SetString("stars_value1", "0030" + new string('0', 27));
        Playing(0, 2);
        Player.GetComponent<player_damage_controller>().make_damage(70);
        Assert.True(Program.Play());
        Playing(0, 3);
        Player.GetComponent<player_damage_controller>().make_damage(70);
        Assert.True(Program.Play());
        // Both wins end at 30 health. The win that raised index 3 from 0 earned only 1 star, yet
        // index 2 keeps its earlier 3.
        Assert.StartsWith("0031", PlayerPrefs.GetString("stars_value1"));
        Playing(0, 9);
        Player.GetComponent<player_damage_controller>().make_damage(100);
        Assert.False(Program.Play());
        // The loss at level 9 unlocks nothing, so the count stays where the two wins left it.
        Assert.Equal(4, PlayerPrefs.GetInt("levels_unlocked"));
        Gui.retry_pressed();
        Host.Step();
        Assert.True(Named("Weapon_Selection").activeSelf);
    }

    [Fact]
    public void Offscreen_arrows_point_to_the_side_of_unseen_enemies()
    {
        Playing();
        Program.AimAndFire(-90, 0);
        Host.Steps(3);
        // With the aim turned to -90, all three lions lie to one side, so only the right arrow
        // shows.
        Assert.True(Named("right_arrow").activeSelf);
        Assert.False(Named("left_arrow").activeSelf);
        Assert.Equal(3, offscreen_controller.right_true_quantity);
        GameObject.FindGameObjectsWithTag("Enemy")[0].SendMessage("damage", 20);
        Host.Step();
        // A damage message of 20 removes that lion from the count, which drops from 3 to 2.
        Assert.Equal(2, offscreen_controller.right_true_quantity);
        Program.AimAndFire(90, 0);
        Host.Steps(3);
        Assert.False(Named("right_arrow").activeSelf);
    }

    [Fact]
    public void Health_bar_scales_and_shifts_with_the_health_given()
    {
        Playing();
        GameObject bar = Named("health_bar");
        Host.Build(() => new GameObject("tester").AddComponent<tester>().health_bar_obj = bar);
        Run(2.1f);
        // The tester drives the bar: 0.7 of full width after 2.1 s, and nothing left after about
        // 10 s.
        Assert.Equal(0.7f, Named("health_bar_fg").transform.localScale.x, 3);
        Run(8f);
        Assert.Equal(0f, Named("health_bar_fg").transform.localScale.x);
        bar.GetComponent<health_bar_controller>().change_health(40);
        // Setting health to 40 directly also shifts the foreground to x = 0.9, as well as scaling
        // it.
        Assert.True(Named("health_bar_fg").transform.localPosition == new Vector3(0.9f, 0, 0));
    }
}
