/*
 * Places small scene and menu behaviours on new objects inside Host.Build, advances frames with
 * Host.Step or Run, and reads back transforms, active flags, labels, logged text and PlayerPrefs.
 * The scene test first enters mission 0, level 1 through Program so that the lions exist. The menu
 * tests go through Menu, which loads level 0 and returns its main_menu_1.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests : GameTest
{
    /// <summary>
    /// Returns the added component so the test can read its transform after later frames.
    /// </summary>
    static T Place<T>(string name, float x, float y, float z, string tag = "Untagged") where T : Component
    {
        T added = null;
        Host.Build(() => { GameObject g = new GameObject(name); g.tag = tag; g.transform.position = new Vector3(x, y, z); added = g.AddComponent<T>(); });
        return added;
    }

    [Fact]
    public void Scene_behaviours_turn_face_expire_detach_and_pick_a_gender()
    {
        Program.ToLevel(0, 1);
        Program.TapBriefing();
        foreach (GameObject lion in GameObject.FindGameObjectsWithTag("Enemy"))
            Assert.Single(Enumerable.Range(0, 2), i => lion.transform.GetChild(i).gameObject.activeSelf);
        rotate spinner = Place<rotate>("spinner", 0, 0, 0);
        look_at_camera sign = Place<look_at_camera>("sign", 10, 1.5f, 0);
        look_at_player turret = Place<look_at_player>("turret", 0, 1.5f, -10);
        destroy_after smoke = Place<destroy_after>("smoke", 0, 0, 0);
        GameObject parent = new GameObject("parent");
        Host.Build(() => { GameObject child = new GameObject("child"); child.transform.parent = parent.transform; child.AddComponent<disbale_parent>(); });
        Host.Step();
        Assert.Equal(10f, spinner.transform.localEulerAngles.y, 3);
        Assert.True(sign.transform.forward == new Vector3(-1, 0, 0));
        Assert.Null(GameObject.Find("child").transform.parent);
        // Run steps (seconds / frameTime) + 1 frames, so the smoke must outlive 1.5 s but be gone
        // after 2.5 s in all, which brackets its lifetime.
        Run(1.5f);
        Assert.True(smoke != null);
        Assert.True(Vector3.Distance(turret.transform.forward, new Vector3(0, 0, 1)) < 0.05f);
        Run(1f);
        Assert.True(smoke == null);

        // Debug.Log in the stub writes to Console, so redirecting Console.Out captures
        // player_testing's message. The writer is put back before the assertion so that later
        // output is not swallowed.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Place<player_testing>("tester", 0, 0, 0);
        Place<Transform>("enemy", 5, 0, 5, "enemy");
        Host.Step();
        Console.SetOut(console);
        Assert.Contains("enemy is in right dorection", log.ToString());
    }

    [Fact]
    public void Menu_behaviours_keep_one_ads_object_rotate_panels_pick_texts_and_play_clips()
    {
        Menu();
        Menu();
        Assert.Single(GameObject.FindGameObjectsWithTag("ads_obj"));

        GameObject[] panels = null;
        Text text = null;
        Animation anim = null;
        Host.Build(() =>
        {
            GameObject g = new GameObject("more_games");
            panels = new[] { new GameObject("p0"), new GameObject("p1"), new GameObject("p2") };
            g.AddComponent<more_games>().games_panels = panels;
            text = new GameObject("hint").AddComponent<Text>();
            text.gameObject.AddComponent<show_random_texts>().texts = new[] { "aim for the head", "use cover" };
            anim = new GameObject("lion_model").AddComponent<Animation>();
            foreach (string clip in new[] { "walk", "4LegsRoar", "idle4Legs", "run", "hit1", "attack1", "attack2", "death1" }) anim.AddClip(clip, 0.5f);
            anim.gameObject.AddComponent<check_animations>().anim = anim;
        });
        Host.Step();
        GameObject shown = panels.Single(p => p.activeSelf);
        GameObject games = GameObject.Find("more_games");
        games.SetActive(false);
        // Deactivating and then reactivating more_games must switch to a different one of the
        // three panels.
        games.SetActive(true);
        Assert.NotEqual(shown, panels.Single(p => p.activeSelf));
        Assert.Contains(text.text, new[] { "aim for the head", "use cover" });
        Assert.True(anim.IsPlaying("walk"));
        // Each clip is 0.5 s long, so after 0.6 s the walk has ended and the roar has taken over.
        Run(0.6f);
        Assert.True(anim.IsPlaying("4LegsRoar"));

        Assert.Equal(0, game_data.Instance.get_ist_weapon_no());
        game_data.Instance.set_ist_weapon_no(3);
        Assert.Equal(3, game_data.Instance.get_ist_weapon_no());
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(game_data)));
        Assert.Equal("game_data", game_data.Instance.gameObject.name);
    }

    [Fact]
    public void Stars_label_sums_the_digits_of_all_three_star_strings()
    {
        PlayerPrefs.SetString("stars_value1", "0321" + new string('0', 27));
        PlayerPrefs.SetString("stars_value2", "3" + new string('0', 29) + "3");
        PlayerPrefs.SetString("stars_value3", new string('1', 31));
        Menu().play_btn_presssed();
        // Each string has 31 characters, and 39 = 6 + 3 + 30. Of the second string's two 3s and
        // the third string's 31 ones, one character from each string is left out of the sum.
        Assert.Equal("39", Label("stars_label"));
    }
}
