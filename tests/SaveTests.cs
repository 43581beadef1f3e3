using System.IO;
using Xunit;

public class SaveTests : GameTest
{
    public SaveTests(Server s) : base(s) { }

    [Fact]
    public void Progress_diamonds_and_daily_state_are_kept_across_a_save_and_a_load()
    {
        // These are the fresh-save defaults.
        Assert.Equal(new[] { 1, 1, 5, 1, 35 }, SaveSystem.LoadValues());
        Assert.Equal(37, SaveSystem.LoadDiamonds()[1]);
        // "#" marks an unanswered slot.
        Assert.Equal(new[] { "#", "#", "#", "#", "#" }, SaveSystem.LoadDailyAnswers("154588861264781"));

        var saved = Progress(3, 7, 120);
        var gem = new UnityEngine.GameObject("gem").AddComponent<mnjcnl>();
        gem.xqnvou = 58;
        SaveSystem.SaveDiamonds(gem);
        // Saving the same objects again keeps what they hold.
        SaveSystem.Save(saved);
        SaveSystem.SaveDiamonds(gem);
        SaveSystem.SaveDailyAnswers(new DailyAnswers { first = "ابر", second = "#", third = "بار", fourth = "#" }, "154588861264781");

        // Index 2 takes the third argument to Progress; index 3 repeats the level.
        Assert.Equal(new[] { 3, 7, 120, 7 }, SaveSystem.LoadValues()[..4]);
        Assert.Equal(58, SaveSystem.LoadDiamonds()[1]);
        Assert.Equal(new[] { "ابر", "#", "بار", "#" }, SaveSystem.LoadDailyAnswers("154588861264781"));
        // The daily answers file is named after the key passed in.
        Assert.True(File.Exists(Saved("154588861264781.lsdhyxdzsn")));
    }
}
