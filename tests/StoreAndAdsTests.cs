/*
 * Tests cover the store, coin packs, ad removal, interstitial and rewarded ads, the release-date
 * gate for menu ads and the remote more-games link. They work through panels, the billing object's
 * `paid` flag and `Advertisement.MakeReady`, which marks an ad as ready. A shown ad is seen as the
 * ad no longer being ready. Levels are played through `Playing` and `Program.Play`, and a local
 * HttpListener answers the game's web request when it is set as the default proxy.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StoreAndAdsTests : GameTest
{
    [Fact]
    public void Store_takes_the_price_adds_the_item_and_opens_coin_packs_when_short()
    {
        main_menu_1 menu = Menu();
        menu.store_panel.SetActive(true);
        Host.Step();
        store_selection store = Get<store_selection>("store_panel");
        // The default 10 coins buy one medic pack: coins drop to 0, the label follows, and the
        // medic count goes from 2 to 3.
        store.buy_medic_pack(Named("medic_buy"));
        Assert.Equal(0, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("medic_pack_count"));
        Assert.Equal("0", Label("coins_label"));
        // With 0 coins, the air strike count stays at 3 and the coin-pack panel opens instead.
        store.buy_air_strike_pack(Named("air_strike_buy"));
        Assert.Equal(3, PlayerPrefs.GetInt("air_strike_count"));
        Assert.True(Named("nec_panel").activeSelf);
        // Coins that arrive while the store is open count for the armour too.
        PlayerPrefs.SetInt("total_coins", 30);
        store.buy_armour_pack(Named("armour_buy"));
        // The armour buy reads the 30 coins straight from prefs and spends all of them, leaving
        // `armour_selected` at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("armour_selected"));
        Assert.Equal(0, PlayerPrefs.GetInt("total_coins"));
        store.play_btn_pressed();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Coin_packs_and_remove_ads_change_nothing_unpaid_and_deliver_when_paid()
    {
        main_menu_1 menu = Menu();
        menu.nec_open();
        Host.Step();
        nec_selection packs = Get<nec_selection>("nec_panel");
        // Until billing reports payment, pack two and remove ads leave the 10 coins and the ads
        // state unchanged.
        packs.buy_coins_pack_two();
        menu.remove_adds();
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
        Assert.False(ads_calling.ads_removed);

        Get<billing_implementation>("ads_obj").paid = true;
        packs.buy_coins_pack_two();
        // When paid, pack two adds 250 coins: 10 + 250 = 260, and the coins label is refreshed to
        // match.
        Assert.Equal(260, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal("260", Label("coins_label"));
        menu.remove_adds();
        Assert.Equal(1, PlayerPrefs.GetInt("ads_bought"));
        Assert.False(purchase_succeeded.should_show_ads);
        Assert.False(Named("remove_ads_button").activeSelf);
        // After removal, `show_ads` leaves a ready ad unused, so `IsReady` stays true.
        Advertisement.MakeReady(null);
        menu.show_ads();
        Assert.True(Advertisement.IsReady());
    }

    [Fact]
    public void Interstitials_rotate_through_the_networks_and_show_a_ready_one()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        main_menu_1 menu = Menu();
        // On iPhone the iOS game id is used, the more-games button is hidden and the remove-ads
        // button is shown.
        Assert.Equal("YOUR_IOS_GAME_ID", Advertisement.gameId);
        Assert.False(Named("more_games_button").activeSelf);
        Assert.True(Named("remove_ads_button").activeSelf);
        // Four rounds with no ready ad must log no errors. A ready ad is then taken by the fifth
        // call.
        for (int round = 0; round < 4; round++) menu.show_ads();
        Assert.Empty(Debug.errors);
        Advertisement.MakeReady(null);
        menu.show_ads();
        Assert.False(Advertisement.IsReady());
    }

    [Fact]
    public void Menu_ads_wait_for_the_release_date_three_levels_and_the_first_level_end()
    {
        // Three unlocked levels meet the level count, so the first level run sets `dev_release`
        // and saves `dev_rel` as 1.
        PlayerPrefs.SetInt("levels_unlocked", 3);
        Advertisement.MakeReady(null);
        // The first run's menu buttons show no ad; it ends when a level ends, win or loss.
        Playing(0, 2);
        Assert.True(read_date.dev_release);
        Assert.Equal(1, PlayerPrefs.GetInt("dev_rel"));
        // The ad is still ready because menu buttons in this first run show none.
        Assert.True(Advertisement.IsReady());
        // 100 damage ends the level in a loss, which turns menu ads on. Back in the menu, the
        // settings button then uses up the ready ad.
        GameObject.FindGameObjectWithTag("Player").GetComponent<player_damage_controller>().make_damage(100);
        Assert.False(Program.Play());
        Get<InGameGUI>("ingamegui").menu_pressed();
        Host.Step();
        Assert.True(Named("more_games_button").activeSelf);
        Camera.main.GetComponent<main_menu_1>().setting_btn_pressed();
        Assert.False(Advertisement.IsReady());

        read_date.dev_release = false;
        PlayerPrefs.SetInt("dev_rel", 0);
        DateTime tomorrow = DateTime.UtcNow.AddDays(1);
        // An expected release date of tomorrow keeps `dev_release` false.
        Host.Build(() => { read_date r = new GameObject("date").AddComponent<read_date>(); r.expected_date = tomorrow.Day; r.expected_month = tomorrow.Month; r.expected_year = tomorrow.Year; });
        Assert.False(read_date.dev_release);
        // With only two unlocked levels, a default `read_date` also leaves `dev_release` false.
        PlayerPrefs.SetInt("levels_unlocked", 2);
        Host.Build(() => new GameObject("date").AddComponent<read_date>());
        Assert.False(read_date.dev_release);
    }

    [Fact]
    public void Double_coins_shows_with_a_ready_reward_and_pays_the_level_once()
    {
        Playing(0, 2);
        Advertisement.MakeReady("rewardedVideo");
        Assert.True(Program.Play());
        Host.Step();
        // Winning pays 50 coins, and a ready reward ad makes the double-coins button show.
        Assert.Equal(50, PlayerPrefs.GetInt("total_coins"));
        Assert.True(Named("double_coins").activeSelf);
        Get<double_coins>("double_coins").double_coins_pressed();
        // Doubling adds another 50, giving 100 both in prefs and on the win label.
        Assert.Equal(100, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal("100", Label("win_coins_label"));
        ads_calling ads = Get<ads_calling>("ads_obj");
        Advertisement.MakeReady("rewardedVideo");
        // Later rewards, whether passed the button or the label, pay nothing more; the total stays
        // at 100.
        ads.show_reward(Named("double_coins"));
        Advertisement.MakeReady("rewardedVideo");
        ads.show_reward(Named("win_coins_label"));
        Assert.Equal(100, PlayerPrefs.GetInt("total_coins"));
    }

    [Fact]
    public void Double_coins_hides_without_a_reward_ad()
    {
        Playing(0, 2);
        Assert.True(Program.Play());
        Host.Step();
        // With no rewarded ad marked ready, the double-coins button stays hidden.
        Assert.False(Named("double_coins").activeSelf);
    }

    [Fact]
    public void Remote_more_games_takes_a_fetched_link_and_ignores_other_text()
    {
        // The port is taken from the process id, so for process 12345 it is 47000 + 345 = 47345.
        int port = 47000 + Environment.ProcessId % 1000;
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://+:" + port + "/");
        server.Start();
        IWebProxy proxy = HttpClient.DefaultProxy;
        // With the listener set as the default proxy, the game's request reaches it. Its RawUrl
        // holds the full address that was asked for.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
        try
        {
            Action start = () => Host.Build(() => new GameObject("more").AddComponent<remote_more_games>());
            string asked = Serve(server, "https://more.example/games\n", start);
            // The address asked for is one of three numbered pages.
            Assert.Matches("^http://moregames.example/bsg/bsg_[123].html$", asked);
            // The trailing newline is dropped when the fetched link is stored.
            Assert.Equal("https://more.example/games", links.more_games_link1);
            // A body that is not a link is still requested, but `more_games_link1` keeps the
            // earlier value.
            Assert.NotNull(Serve(server, "no link today", start));
            Assert.Equal("https://more.example/games", links.more_games_link1);
        }
        finally
        {
            // The proxy and the listener are restored even when an assertion fails.
            HttpClient.DefaultProxy = proxy;
            server.Stop();
        }
    }

    // Answers the one request that start makes with body, and steps frames until the game has read it.
    static string Serve(HttpListener server, string body, Action start)
    {
        // Once the listener gets a request, it writes the body, closes the response and hands back
        // the address that was asked for.
        var answered = server.GetContextAsync().ContinueWith(t =>
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
            t.Result.Response.OutputStream.Write(bytes, 0, bytes.Length);
            t.Result.Response.Close();
            return t.Result.Request.RawUrl;
        });
        start();
        // Frames run at 10 ms each, up to 300 of them, and stop 20 frames after the answer has
        // been sent. This gives the game time to read the body.
        for (int i = 0, after = 0; i < 300 && after < 20; i++, after += answered.IsCompleted ? 1 : 0) { Host.Step(); Thread.Sleep(10); }
        // Null is returned when no request arrived in time.
        return answered.Wait(100) ? answered.Result : null;
    }
}
