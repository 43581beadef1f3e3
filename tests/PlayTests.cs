using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Xml;
using SecPlayerPrefs;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    public PlayTests(Server s) : base(s) { }

    /// <summary>Draws every word of a level, each across the tiles that hold its letters.</summary>
    static void Solve(int stage, int level)
    {
        var xml = new XmlDocument();
        xml.LoadXml(Resources.Load<TextAsset>("nmdnima/dokunckscmn" + stage).text);
        var letters = xml.SelectSingleNode($"hame/voa1/bl{level}/chers").InnerText;
        foreach (var word in xml.SelectSingleNode($"hame/voa1/bl{level}/words").InnerText.Split(','))
        {
            var free = letters.ToCharArray();
            var tiles = new List<string>();
            foreach (var c in word)
            {
                // A letter missing from the remaining letters makes IndexOf return -1, and the
                // assignment below then throws.
                var i = Array.IndexOf(free, c);
                // Blanking the used slot sends a repeated letter to its next tile instead of the
                // same one again.
                free[i] = ' ';
                // Tiles are named h1, h2, … by their 1-based position in the letter string.
                tiles.Add("h" + (i + 1));
            }
            Host.Run("drag " + string.Join(" ", tiles));
            Host.Run("wait 0.5");
        }
    }

    // Stage 1, level 1: letters راب on h1 h2 h3; words ابر and بار.
    [Fact]
    public void Playing_a_level_finds_its_words_saves_progress_and_opens_the_next_level()
    {
        Menu();
        // h2 h3 h1 takes ا, ب, ر, which spells ابر.
        Run("click play", "wait 0.7", "click stage1", "wait 0.6", "click level 1", "wait 0.6", "drag h2 h3 h1", "wait 0.5");
        // The word shows in its display form, so the expected text is not the typed ابر.
        Assert.Equal("ﺮﺑﺍ", Text("w1"));
        // h3 h2 h1 spells بار, the last word; the longer wait lets the level close.
        Run("drag h3 h2 h1", "wait 1.1");
        Assert.Equal("skmdcllmxllc", Engine.Scene);
        // Against the fresh save {1, 1, 5, 1}, only the level entries move to 2; coins stay at 5.
        Assert.Equal(new[] { 1, 2, 5, 2 }, SaveSystem.LoadValues()[..4]);
        Assert.Equal("ksncks", GameObject.FindGameObjectWithTag("ans").transform.GetChild(2).GetComponent<Animator>().state);
    }

    [Fact]
    public void A_wrong_word_or_a_word_found_twice_is_refused_and_a_tile_counts_once_a_word()
    {
        // h1 h2 is no word, h2 h3 h2 h1 uses h2 once and spells ابر, and the last drag repeats
        // ابر.
        Run("load testkdlie", "drag h1 h2", "wait 0.5", "drag h2 h3 h2 h1", "wait 0.5", "drag h2 h3 h1", "wait 1.1");
        Assert.Equal("ﺮﺑﺍ", Text("w1"));
        Assert.Equal("", Text("w2"));
        // Alpha 0 means the drawn trace is hidden again after the refused drags.
        Assert.Equal(0f, Get<LineRenderer>("draw").material.color.a);
        Assert.Equal("testkdlie", Engine.Scene);
        Assert.False(File.Exists(Saved("kdjunxsds.jnx")));
    }

    [Fact]
    public void The_last_level_of_a_stage_opens_the_next_stage_and_an_earlier_level_moves_nothing()
    {
        Progress(1, 12);
        Menu();
        Run("click continue", "wait 0.7");
        Assert.Equal(12, SecurePlayerPrefs.GetInt("nsyudnnchs7dh39jd7cjs"));
        Solve(1, 12);
        Run("wait 1.1");
        Assert.Equal("skmdcllmxllc", Engine.Scene);
        Assert.Equal(new[] { 2, 1, 5, 1 }, SaveSystem.LoadValues()[..4]);

        // Playing level 3 below the saved level must leave the saved values as they are.
        SecurePlayerPrefs.SetInt("nsyudnnchs7dh39jd7cjs", 3);
        Run("load testkdlie");
        Solve(1, 3);
        Run("wait 1.1");
        Assert.Equal("skmdcllmxllc", Engine.Scene);
        Assert.Equal(new[] { 2, 1, 5, 1 }, SaveSystem.LoadValues()[..4]);
    }

    // 475 = 271 + the levels of stages 8 to 13.
    [Fact]
    public void Continue_on_the_last_final_level_shows_its_stage_list_and_keeps_the_progress_there()
    {
        Progress(14, 44);
        Menu();
        Run("click continue", "wait 0.7");
        Solve(14, 44);
        Run("wait 1.1");
        Assert.Equal(Fa.faConvert("475"), GameObject.FindGameObjectWithTag("ans").transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(new[] { 14, 44, 5, 44 }, SaveSystem.LoadValues()[..4]);
        // Continue after the final level must load the stage list without an exception.
        Assert.DoesNotContain("[exception]", Run("load testpage", "wait 0.5", "click continue", "wait 0.7"));
        Assert.Equal("testkdlie", Engine.Scene);
    }
}
