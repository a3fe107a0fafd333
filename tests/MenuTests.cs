/*
 * Tests drive the main menu through its button handlers and then check the results in PlayerPrefs,
 * labels, panel visibility, the last sound played and the last URL opened. Each test starts from
 * `Menu()` and reads scene objects back through `Label`, `Named` and `Get`. `Host.Step` lets a
 * frame run before components that panels bring in are used. Static flags such as the mute
 * settings are set by hand where a test must show that a fresh menu restores them from saved
 * values.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Menu_start_seeds_the_defaults_and_shows_them()
    {
        main_menu_1 menu = Menu();
        Assert.Equal("10", Label("coins_label"));
        Assert.Equal("3", Label("airstrike_label"));
        Assert.Equal("2", Label("medic_label"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sen_value"));
        // The stars record is seeded as a string of 31 '0' characters, so the stars label checked
        // after opening missions must read 0.
        Assert.Equal(new string('0', 31), PlayerPrefs.GetString("stars_value3"));
        menu.play_btn_presssed();
        Assert.Equal("0", Label("stars_label"));
        Assert.True(menu.banner_obj.activeSelf);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void Navigation_shows_the_right_panels_and_sets_the_level_number()
    {
        main_menu_1 menu = Menu();
        AudioSource audio = Camera.main.GetComponent<AudioSource>();
        menu.play_btn_presssed();
        Assert.False(menu.main_menu_panel.activeSelf);
        Assert.True(menu.mission_selection_panel.activeSelf && menu.header_panel.activeSelf);
        // Opening missions plays the click clip through the camera's AudioSource.
        Assert.Equal("click", audio.lastPlayed.name);
        menu.mission_btn_pressed(1);
        menu.back_of_level_selection_pressed();
        Assert.True(menu.mission_selection_panel.activeSelf);
        Assert.False(menu.level_selection_panel.activeSelf);
        menu.mission_btn_pressed(1);
        // The last clip is cleared so that the next check proves `level_btn_pressed` played its
        // own click, not an earlier press.
        audio.lastPlayed = null;
        menu.level_btn_pressed(3);
        // Mission 1 with level button 3 must store 23 as the level number.
        Assert.Equal(23, GameManager.level_no);
        Assert.True(menu.Weapon_Selection.activeSelf);
        Assert.Equal("click", audio.lastPlayed.name);
        // Backing out of missions must return all the way to the main menu panel.
        menu.back_of_mission_pressed();
        Assert.True(menu.main_menu_panel.activeSelf);
    }

    [Theory]
    [InlineData(12, true)]
    [InlineData(9, false)]
    public void Second_mission_unlocks_with_ten_levels(int levels_unlocked, bool unlocked)
    {
        main_menu_1 menu = Menu();
        PlayerPrefs.SetInt("levels_unlocked", levels_unlocked);
        menu.play_btn_presssed();
        Assert.Equal(unlocked, Named("mission_unlocked_1").activeSelf);
        Assert.Equal(!unlocked, Named("mission_locked_1").activeSelf);
        Assert.True(Named("mission_unlocked_0").activeSelf);
    }

    [Fact]
    public void Settings_mute_and_stay_muted_and_clamp_the_sensitivity()
    {
        main_menu_1 menu = Menu();
        AudioSource clicks = Camera.main.GetComponent<AudioSource>();
        menu.setting_btn_pressed();
        // A frame runs so the settings panel's components are ready before its buttons are
        // clicked.
        Host.Step();
        menu.sound_clicked(Named("sound_button"));
        menu.music_clicked(Named("music_button"));
        Host.Step();
        Assert.True(GameManager1.isSoundMute && GameManager1.isMusicMute);
        Assert.Equal("off", Get<UnityEngine.UI.Image>("sound_button").sprite.name);
        Assert.True(Get<AudioSource>("music").mute);
        clicks.lastPlayed = null;
        menu.back_of_setting_pressed();
        // With sound muted, leaving settings plays no click.
        Assert.Null(clicks.lastPlayed);

        // The static flags are cleared by hand. The new menu setting them back to true shows that
        // both mutes were saved and are restored when the menu starts.
        GameManager1.isSoundMute = GameManager1.isMusicMute = false;
        menu = Menu();
        Assert.True(GameManager1.isSoundMute && GameManager1.isMusicMute);
        menu.setting_btn_pressed();
        Host.Step();
        menu.sound_clicked(Named("sound_button"));
        // Clicking sound again stores "no" under "Sound", and the next back press plays a click
        // again.
        Assert.Equal("no", PlayerPrefs.GetString("Sound"));
        menu.back_of_setting_pressed();
        Assert.Equal("click", Camera.main.GetComponent<AudioSource>().lastPlayed.name);
        menu.setting_btn_pressed();

        UnityEngine.UI.Slider slider = Get<UnityEngine.UI.Slider>("sensitivity_slider");
        // A slider value of 0.05 is below the floor, so the change handler raises both the saved
        // sensitivity and the slider to 0.1.
        slider.value = 0.05f;
        Get<sensitivity_value>("sensitivity_slider").on_slider_change();
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(0.1f, slider.value);
    }

    [Fact]
    public void Links_open_the_chosen_stores_pages()
    {
        main_menu_1 menu = Menu();
        menu.rate_us_btn_pressed();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game1", Application.lastURL);
        // Pressing rate us also saves `rate_us_pressed` as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
        menu.privacy();
        Assert.Equal(links.privacy_link, Application.lastURL);
        menu.Fb_open();
        Assert.Equal(links.fb_link, Application.lastURL);
        menu.share_game();
        // After share and exit, the rate-us panel is open and its static flag is set. Pressing
        // rate inside the panel closes it.
        menu.exit();
        Assert.True(menu.rate_us_panel.activeSelf && rate_us_panel.is_rate_us);
        Get<rate_us_panel>("rate_us_panel").rate_us_pressed();
        Assert.False(menu.rate_us_panel.activeSelf);
        menu.quit();
        Assert.True(Application.quitting);

        // A scene built with an amazon-platform `links` object sends more games to an amzn: store
        // address.
        Host.Build(() => new GameObject("amazon").AddComponent<links>().plate_form = links.game_for.amazon);
        menu.more_game_pressed();
        Assert.Equal("amzn://apps/android?p=com.example.game2&showAll=1", Application.lastURL);
        Application.platform = RuntimePlatform.IPhonePlayer;
        // On iPhone, the iOS app id "42" is placed after "id" in the itms-apps rate link.
        Host.Build(() => new GameObject("ios").AddComponent<links>().ios_rate_app = "42");
        Assert.Equal("itms-apps://itunes.apple.com/app/id42", links.rate_us_link);
        new GameObject("more").AddComponent<test>().crazy_moto();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game6", Application.lastURL);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void Tutorial_shows_each_steps_hint_then_ends_at_play()
    {
        main_menu_1 menu = Menu();
        Assert.True(Named("main_to_mission_hint").activeSelf);
        menu.play_btn_presssed();
        Assert.True(Named("mission_to_level_hint").activeSelf);
        Assert.False(Named("main_to_mission_hint").activeSelf);
        menu.mission_btn_pressed(0);
        Assert.True(Named("level_to_player_hint").activeSelf);
        menu.level_btn_pressed(1);
        Assert.True(Named("player_to_store_hint").activeSelf);
        menu.store_panel.SetActive(true);
        Host.Step();
        Get<store_selection>("store_panel").play_btn_pressed();
        // Pressing play in the store ends the tutorial, both in the static flag and in the saved
        // pref, and loads scene 1.
        Assert.Equal(0, Tutorial_Manager.is_tut_running);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial_Running"));
        Assert.Equal(1, Application.loadedLevel);
        // A fresh menu no longer shows the first hint, because the finished tutorial was saved.
        Menu();
        Assert.False(Named("main_to_mission_hint").activeSelf);
    }

    [Fact]
    public void Music_and_sounds_follow_the_mute_flags()
    {
        Menu();
        ingame_music music = Get<ingame_music>("music");
        music.change_music(2);
        Assert.Equal("music_2", Get<AudioSource>("music").lastPlayed.name);
        music.change_music(1);
        // After switching to track 1, the check reads the source's current clip, not the last clip
        // played.
        Assert.Equal("music_1", Get<AudioSource>("music").clip.name);

        AudioSource fx = Camera.main.GetComponent<AudioSource>();
        GameManager1.isSoundMute = true;
        // After three seconds the last clip is cleared. Five more muted seconds must play nothing,
        // and three unmuted seconds must play some sound.
        Run(3f);
        fx.lastPlayed = null;
        Run(5f);
        Assert.Null(fx.lastPlayed);
        GameManager1.isSoundMute = false;
        Run(3f);
        Assert.NotNull(fx.lastPlayed);
    }
}
