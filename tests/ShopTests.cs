/*
 * Exercises the shop's purchase flow through scripted clicks and checks the status messages, the
 * XP written to PlayerPrefs and the no-ads flag. That flag is stored both in PlayerPrefs and in
 * the binary save file. Billing.Store.PayForTest decides whether a purchase goes through; without
 * it the purchase fails and nothing changes.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Both buy buttons are clicked by screen position.
    /// </summary>
    const string BuySmallXP = "clickat 234 378", BuyNoAds = "clickat 1045 378";

    [Fact]
    public void UnpaidPurchaseFailsAndChangesNothing()
    {
        Run("frames 30", "click Shop", "frames 1");
        Assert.True(Shows("In App Purchases") && Shows("$0.99") && Shows("$2.99"));
        // The status messages follow a timeline: the waiting text at once, failure after 70
        // frames, and no failure text 130 frames later.
        Run(BuySmallXP, "frames 1");
        Assert.True(Shows("Buying IAP. Please wait..."));
        Run("frames 70");
        Assert.True(Shows("IAP Failed. Try again."));
        Run("frames 130");
        Assert.False(Shows("IAP Failed"));
        Assert.Equal(0, PlayerPrefs.GetInt("AccPoints"));
    }

    [Fact]
    public void PaidXPIsCappedAndCountedUp()
    {
        Billing.Store.PayForTest(true);
        // Seeded at 3800000, one small XP pack brings AccPoints to 3900000, which the shop reports
        // as max level 31.
        Restart(() => PlayerPrefs.SetInt("AccPoints", 3800000));
        Run("click Not Now", "frames 20", "click Shop", BuySmallXP, "frames 70");
        Assert.Equal(3900000, PlayerPrefs.GetInt("AccPoints"));
        Assert.True(Shows("XP Bought"));
        Run("frames 340");
        Assert.True(Shows("You are now at max level!") && Shows("Level 31"));
    }

    [Fact]
    public void PaidNoAdsIsSavedAndItsButtonDisabled()
    {
        Billing.Store.PayForTest(true);
        Run("frames 30", "click Shop", BuyNoAds, "frames 70");
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemoved"));
        // PlayerData.dat in the Data folder holds a BinaryFormatter-serialized SaveClass, and
        // NoAds must be true there as well as in PlayerPrefs.
        using (FileStream file = File.OpenRead(Path.Combine(Data, "PlayerData.dat")))
            Assert.True(((SaveClass)new BinaryFormatter().Deserialize(file)).NoAds);
        Run("click Shop", "frames 1");
        // The last drawn button with empty text is taken as the no-ads item. After Restart, the
        // menu's Shop button is disabled too.
        Assert.False(EngineHost.Drawn.Last(r => r.Kind == "Button" && r.Text == "").Enabled);
        Restart();
        Assert.False(Drawn("Shop").Enabled);
    }
}
