using System.Collections;
using System.Xml;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    public MapTests(Server s) : base(s) { }

    static string Badge(string stage) => GameObject.Find(stage).transform.GetChild(1).GetComponent<Animator>().state;
    static bool Unlocked(string stage) => GameObject.Find(stage).transform.GetChild(0).GetChild(0).gameObject.activeSelf;
    static Transform List => GameObject.FindGameObjectWithTag("ans").transform;

    [Fact]
    public void Stage_map_shows_progress_opens_an_open_stage_and_shakes_a_closed_one()
    {
        Run("load onldmcnsj", "wait 0.5");
        Assert.Equal("currn_lb", Badge("stg1"));
        Assert.False(Unlocked("stg2"));
        Run("click stage2");
        Assert.Equal("wloka", Get<Animator>("stage2").state);

        Progress(3, 2);
        Run("load onldmcnsj", "wait 0.5");
        Assert.Equal("hicha", Badge("stg2"));
        Assert.Equal("currn_lb", Badge("stg3"));
        Assert.True(Unlocked("stg4"));
        Assert.False(Unlocked("stg5"));
        Run("click final", "click stage4", "wait 0.6");
        Assert.Equal("onldmcnsj", Engine.Scene);
        Run("click stage3", "wait 0.6");
        Assert.Equal("skmdcllmxllc", Engine.Scene);
        Assert.Equal(3, SecurePlayerPrefs.GetInt("ncuknu"));
    }

    [Fact]
    public void Stage_map_opens_the_final_stages_once_all_are_cleared_keeps_its_scroll_bounds_and_escapes_to_the_menu()
    {
        Progress(8, 1);
        Run("load onldmcnsj", "wait 0.5");
        Assert.True(Shown("allCleared"));
        Assert.Contains("scroll y -1200", Run("scroll -5000"));
        Assert.Contains("scroll y 1250", Run("scroll 9000"));
        Run("key escape", "wait 0.6");
        Assert.Equal("testpage", Engine.Scene);
        Run("load onldmcnsj", "wait 0.5", "click final", "wait 0.6");
        Assert.Equal("kodimcpam", Engine.Scene);
        Assert.True(SecurePlayerPrefs.HasKey("f262dv"));
    }

    [Fact]
    public void Final_stages_map_offsets_by_seven_links_the_store_and_escapes_to_the_stage_map()
    {
        Progress(9, 1);
        Run("load kodimcpam", "wait 0.5");
        Assert.Equal("currn_lb", Badge("stg2"));
        Assert.True(Unlocked("stg3"));
        Assert.Contains("[intent] android.content.Intent.ACTION_VIEW myket://details", Run("click final"));
        Run("click stage9", "wait 0.6");
        Assert.Equal("skmdcllmxllc", Engine.Scene);
        Assert.Equal(9, SecurePlayerPrefs.GetInt("ncuknu"));
        Run("load kodimcpam", "wait 0.5", "key escape", "wait 0.6");
        Assert.Equal("onldmcnsj", Engine.Scene);
    }

    [Fact]
    public void Level_list_numbers_its_levels_opens_the_reached_ones_and_stores_the_chosen_level()
    {
        Progress(2, 3);
        SecurePlayerPrefs.SetInt("ncuknu", 2);
        Run("load skmdcllmxllc", "wait 0.6");
        Assert.Equal(30, List.childCount);
        Assert.Equal(Fa.faConvert("13"), List.GetChild(0).GetChild(2).GetComponent<Text>().text);
        Assert.Equal("ksncks", List.GetChild(3).GetComponent<Animator>().state);
        Run("click level 4", "wait 0.6");
        Assert.Equal("skmdcllmxllc", Engine.Scene);
        Run("click level 3", "wait 0.6");
        Assert.Equal("testkdlie", Engine.Scene);
        var xml = new XmlDocument();
        xml.LoadXml(Resources.Load<TextAsset>("nmdnima/dokunckscmn2").text);
        Assert.Equal(xml.SelectSingleNode("hame/voa1/bl3/chers").InnerText, SecurePlayerPrefs.GetString("kimcjs9dnsd70sdncs023d"));
        Assert.Equal(xml.SelectSingleNode("hame/voa1/bl3/words").InnerText, SecurePlayerPrefs.GetString("doidmcdks8dk733jdsmfjx8"));
        Assert.Equal(3, SecurePlayerPrefs.GetInt("nsyudnnchs7dh39jd7cjs"));
    }

    [Fact]
    public void Level_list_of_a_passed_stage_opens_every_level_and_escapes_to_the_map_it_came_from()
    {
        Progress(3, 1);
        SecurePlayerPrefs.SetInt("ncuknu", 1);
        Run("load skmdcllmxllc", "wait 0.6");
        for (var i = 0; i < List.childCount; i++)
            Assert.Equal("", List.GetChild(i).GetComponent<Animator>().state);
        Run("click level 12", "wait 0.6");
        Assert.Equal("testkdlie", Engine.Scene);
        Run("load skmdcllmxllc", "wait 0.6", "key escape", "wait 0.6");
        Assert.Equal("onldmcnsj", Engine.Scene);

        Progress(9, 1);
        SecurePlayerPrefs.SetBool("f262dv", true);
        SecurePlayerPrefs.SetInt("ncuknu", 9);
        Run("load skmdcllmxllc", "wait 0.6");
        Assert.Equal(52, List.childCount);
        Assert.Equal(Fa.faConvert("297"), List.GetChild(0).GetChild(2).GetComponent<Text>().text);
        Run("key escape", "wait 0.6");
        Assert.Equal("kodimcpam", Engine.Scene);
    }
}
