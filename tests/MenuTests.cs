using System.Collections;
using System.IO;
using SecPlayerPrefs;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    public MenuTests(Server s) : base(s) { }

    static bool Music => Get<AudioSource>("Main Camera").isPlaying;

    [Fact]
    public void Splash_opens_the_menu_after_two_seconds()
    {
        Host.Start();
        Run("wait 1.9");
        Assert.Equal("splash", Engine.Scene);
        Run("wait 0.2");
        Assert.Equal("testpage", Engine.Scene);
    }

    [Fact]
    public void Menu_start_shows_buttons_in_turn_repeats_the_shine_and_asks_the_flags_once_a_day()
    {
        Host.Start();
        var log = Run("wait 2.45");
        Assert.Contains("[analytics] startKar 260", log);
        Assert.True(Music);
        Assert.True(Shown("play"));
        Assert.False(Shown("continue"));
        log += Run("wait 3");
        Assert.True(Shown("continue") && Shown("daily") && Shown("shop"));
        Assert.Contains("jbuuinc.php", log);
        Assert.True(Shown("gift"));
        Assert.False(Shown("updateNotice"));
        Assert.True(SecurePlayerPrefs.HasKey("ddmkonsjnxxkd"));
        Get<Animator>("shine").state = "";
        Run("wait 10.1");
        Assert.Equal("bezans", Get<Animator>("shine").state);
        Assert.DoesNotContain("jbuuinc.php", Menu());
    }

    [Fact]
    public void Update_flag_is_kept_until_a_new_day_clears_it_and_no_connection_asks_nothing()
    {
        Offline();
        Assert.DoesNotContain("jbuuinc.php", Menu());
        Assert.False(SecurePlayerPrefs.HasKey("muconspcxmvtsrng"));
        Assert.False(Shown("gift"));

        Online();
        ServerData(hunjs: 12);
        Menu();
        Assert.True(Shown("updateNotice"));
        Offline();
        Menu();
        Assert.True(Shown("updateNotice"));

        Online();
        ServerData();
        SecurePlayerPrefs.SetString("muconspcxmvtsrng", "2000/1/1");
        Assert.Contains("jbuuinc.php", Menu());
        Assert.False(SecurePlayerPrefs.HasKey("aretbcs"));
    }

    [Fact]
    public void Mute_is_kept_across_starts()
    {
        Menu();
        Run("click mute");
        Assert.True(Shown("muteMark"));
        Assert.False(Music);
        Menu();
        Assert.True(Shown("muteMark"));
        Assert.False(Music);
        Run("click mute");
        Menu();
        Assert.False(Shown("muteMark"));
        Assert.True(Music);
    }

    [Fact]
    public void Escape_closes_the_open_dialogs_in_order_then_asks_to_exit()
    {
        Menu();
        Run("click shop", "click daily", "key escape");
        Assert.False(Shown("messagePanel"));
        Assert.True(Shown("store"));
        Run("key escape", "wait 0.8");
        Assert.False(Shown("store"));
        Run("click rate", "key escape", "wait 1.1");
        Assert.False(Shown("ratePanel"));
        Run("key escape");
        Assert.True(Shown("exitPanel"));
        Run("key escape", "wait 1.1");
        Assert.False(Shown("exitPanel"));
        Run("key escape", "click exitYes");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void Store_page_and_rating_start_their_intents_and_rating_grants_18_coins_once()
    {
        Menu();
        var log = Run("click storepage", "click rate", "click rateYes", "click rateYes");
        Assert.Contains("[intent] android.content.Intent.ACTION_VIEW myket://details?id=com.example.wordgame", log);
        Assert.Contains("myket://comment?id=com.example.wordgame", log);
        Assert.Equal(23, SaveSystem.LoadValues()[2]);
        Assert.Equal("ﺪﯾﺍ ﻩﺩﺮﮐ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ ۱۸ ، ﮏﯾﺮﺒﺗ", Text("noticeText"));
    }

    [Fact]
    public void Play_opens_the_stage_map_or_the_final_stages_once_opened()
    {
        Menu();
        Run("click play", "wait 0.7");
        Assert.Equal("onldmcnsj", Engine.Scene);
        SecurePlayerPrefs.SetBool("f262dv", true);
        Menu();
        Run("click play", "wait 0.7");
        Assert.Equal("kodimcpam", Engine.Scene);
    }

    [Fact]
    public void Continue_opens_the_level_after_the_update_notice_when_the_server_asked()
    {
        Menu();
        Run("click continue", "wait 0.7");
        Assert.Equal("testkdlie", Engine.Scene);
        SecurePlayerPrefs.SetString("aretbcs", "boka");
        Menu();
        Run("click continue");
        Assert.True(Shown("updateDialog"));
        Assert.Contains("myket://details", Run("click updateGo"));
        Run("click updateLater", "wait 0.7");
        Assert.Equal("testkdlie", Engine.Scene);
    }

    [Fact]
    public void Daily_gift_grants_coins_and_21_diamonds_once_and_is_reported()
    {
        Menu();
        var log = Run("click gift", "click giftOpen", "wait 0.5");
        var coins = SaveSystem.LoadValues()[2];
        Assert.InRange(coins, 5 + 16, 5 + 42);
        Assert.Equal(58, SaveSystem.LoadDiamonds()[1]);
        Assert.Contains("uxyjso.php", log);
        Assert.Equal(" ﻪﮑﺳ +" + Fa.faConvert(coins - 5 + ""), Text("coinsToastText"));
        Assert.Equal(" ﺱﺎﻤﻟﺍ +۲۱", Text("diamondsToastText"));
        Menu();
        Get<intheogm>("menu").doext(1);
        Run("click giftOpen");
        Assert.Equal(coins, SaveSystem.LoadValues()[2]);
    }

    [Fact]
    public void Rewarded_ad_is_validated_at_the_server_and_grants_22_coins()
    {
        Menu();
        var log = Run("click ad");
        Assert.Contains("[ads] show", log);
        Assert.Contains("{\"valid\":true}", log);
        Assert.Equal(27, SaveSystem.LoadValues()[2]);
        Assert.Equal("ﺪﯾﺍ ﻩﺩﺮﮐ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ ۲۲ ، ﮏﯾﺮﺒﺗ", Text("noticeText"));
        Get<intheogm>("menu").validateSuggestion("");
        Run("wait 0.1");
        Assert.True(Shown("adFailed"));
        Assert.Equal(27, SaveSystem.LoadValues()[2]);
        Offline();
        Run("click messageOk", "click ad");
        Assert.True(Shown("noConnection"));
        Assert.Equal(27, SaveSystem.LoadValues()[2]);
    }

    [Fact]
    public void Daily_puzzle_is_locked_before_level_12_then_fetched_once_a_day()
    {
        Menu();
        Run("click daily");
        Assert.True(Shown("locked"));
        Progress(1, 12);
        Menu();
        var log = Run("click daily", "wait 0.7");
        Assert.Contains("yoma.php", log);
        Assert.Equal("mkndl", Engine.Scene);
        Assert.Equal("رمدا", SecurePlayerPrefs.GetString("moax"));
        Assert.True(File.Exists(Saved("1545888612647810.lsdhyxdzsn")));
        Menu();
        Assert.DoesNotContain("yoma.php", Run("click daily", "wait 0.7"));
        Assert.Equal("mkndl", Engine.Scene);
    }

    [Fact]
    public void Daily_puzzle_tells_when_the_server_has_none_or_there_is_no_connection()
    {
        Progress(1, 12);
        ServerData(its: 9);
        Menu();
        Run("click daily", "wait 0.1");
        Assert.True(Shown("noPuzzle"));
        Offline();
        Menu();
        Run("click daily");
        Assert.True(Shown("noConnection"));
    }

    [Fact]
    public void Store_panel_opens_its_items_in_turn_with_their_shines_and_closes()
    {
        Menu();
        Run("click shop", "wait 0.2");
        Assert.True(Shown("buy0"));
        Assert.False(Shown("storeAd"));
        Run("wait 0.5");
        Assert.True(Shown("storeAd"));
        var shine = GameObject.Find("buy1").transform.GetChild(3).GetComponent<Animator>();
        Assert.True(shine.enabled);
        Assert.Equal("bezans", shine.state);
        Run("click storeClose", "wait 0.8");
        Assert.False(Shown("store"));
        Assert.False(shine.enabled);
        Run("click giftDismiss", "wait 0.7");
        Assert.False(Shown("gift"));
    }
}
