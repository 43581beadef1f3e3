using System.Collections;
using System.IO;
using Xunit;

public class StoreTests : GameTest
{
    public StoreTests(Server s) : base(s) { }

    [Fact]
    public void A_purchase_is_answered_unpaid_and_grants_nothing()
    {
        Menu();
        // The billing handler answers unpaid unless its paid flag is set.
        Assert.Contains("buy niceagk1 (inapp): unpaid", Run("click shop", "wait 0.7", "click buy0"));
        Assert.False(File.Exists(Saved("kdjunxsds.jnx")));
    }

    [Fact]
    public void A_paid_purchase_is_consumed_and_its_coins_saved_and_shown()
    {
        Menu();
        Get<StoreHandler>("billing").paid = true;
        var log = Run("click shop", "wait 0.7", "click buy1");
        // The starting 5 coins plus the 1050 the product grants.
        Assert.Equal(5 + 1050, SaveSystem.LoadValues()[2]);
        // The shown count is 280 above the saved one.
        Assert.Equal(Fa.faConvert(5 + 1050 + 280 + ""), Text("coinsText"));
        Assert.Equal("majb", Get<UnityEngine.Animator>("coins").state);
        Assert.Contains("Source coinss 2 Consumable base-1050", log);
    }

    [Fact]
    public void The_screenshot_scene_saves_both_screenshots_as_PNG_files()
    {
        // Opened twice: the first scene's testsc, destroyed, no longer takes the second picture.
        var log = Run("load screenshot", "load screenshot", "click shot");
        // Split yields one more piece than there are matches.
        Assert.Equal(2, log.Split("Picture taken").Length - 1);
        foreach (var f in new[] { "CanvasScreenShot.png", "p8fu93jd8393h.png" })
        {
            var png = File.ReadAllBytes(Saved(f));
            // The eight-byte PNG signature.
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
            // IEND is the type of the last chunk, followed only by its four-byte CRC.
            Assert.Equal("IEND", System.Text.Encoding.ASCII.GetString(png, png.Length - 8, 4));
        }
    }
}
