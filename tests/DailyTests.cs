using System.Collections;
using UnityEngine;
using Xunit;

public class DailyTests : GameTest
{
    public DailyTests(Server s) : base(s) { }

    // The server stand-in's puzzle: letters رمدا on h1-h4; answers مادر, مار, دام.
    void OpenDaily()
    {
        Progress(1, 12);
        Menu();
        Run("click daily", "wait 0.7");
    }

    [Fact]
    public void Found_answers_are_kept_across_a_reopen_and_the_solved_puzzle_returns_to_the_menu()
    {
        OpenDaily();
        Assert.Equal(Fa.faConvert("مهر مادر"), Text("clue"));
        Assert.False(Shown("w4"));
        // h2 h4 h3 h1 spells م ا د ر, the answer مادر, which the reopen below must still show.
        Run("drag h2 h4 h3 h1");
        Menu();
        Assert.DoesNotContain("yoma.php", Run("click daily", "wait 0.7"));
        Assert.Equal(Fa.faConvert("مادر"), Text("w1"));
        Run("drag h2 h4 h1", "wait 0.5", "drag h3 h4 h2", "wait 1.1");
        Assert.Equal("testpage", Engine.Scene);
        Assert.Equal(new[] { "مادر", "مار", "دام", "#" }, SaveSystem.LoadDailyAnswers("154588861264781"));
    }

    [Fact]
    public void A_wrong_word_or_an_answer_found_again_is_refused()
    {
        OpenDaily();
        // h1 h2 spells رم, which is not an answer, and the second مار drag repeats one already
        // found, so only w2 fills.
        Run("drag h1 h2", "wait 0.5", "drag h2 h4 h1", "wait 0.5", "drag h2 h4 h1", "wait 1.1");
        Assert.Equal("", Text("w1"));
        Assert.Equal(Fa.faConvert("مار"), Text("w2"));
        Assert.Equal(0f, Get<LineRenderer>("draw").material.color.a);
        Assert.Equal("mkndl", Engine.Scene);
    }
}
