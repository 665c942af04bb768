/*
 * Checks the car shop: the balance and price labels, which buy and select buttons are shown and
 * pressable, buying with money, unlocking with watched videos, and selecting an owned car. Each
 * test opens the Menu with its own saved values and enters the shop through GoShop. Purchases and
 * selections are read back both from PlayerPrefs and from the next run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void ShopShowsTheBalancePricesAndRemainingAdCounts()
    {
        Play.Open("Money=1600;ADs=2");
        Program.Tap("GoShop");
        Assert.Equal("1600", Play.Text("moneyText"));
        Assert.Equal("500", Play.Text("car1TextPrice"));
        Assert.Equal("30000", Play.Text("car10TextPrice"));
        // Video-unlocked cars show the videos still needed followed by "x ". For car 3 with ADs=2,
        // that is 10 − 2 = 8.
        Assert.Equal("8x ", Play.Text("car3TextPrice"));
        Assert.Equal("23x ", Play.Text("car7TextPrice"));
        Assert.Equal("48x ", Play.Text("car11TextPrice"));
        Assert.True(Play.Shown("selectCar"));
    }

    /// <summary>
    /// Rows: 700 affords car 1 but not car 2; an owned car 1 hides its buy button and shows a
    /// pressable select button; with ADs=4, the car 3 video button is pressable only while
    /// AD.videoOn is 1.
    /// </summary>
    [Theory]
    [InlineData("Money=700", 1, "buyButtonCar1", true, true)]
    [InlineData("Money=700", 1, "buyButtonCar2", true, false)]
    [InlineData("Money=700;Car1=1", 1, "buyButtonCar1", false, false)]
    [InlineData("Money=700;Car1=1", 1, "selectCar1", true, true)]
    [InlineData("ADs=4", 1, "buyButtonCar3", true, true)]
    [InlineData("ADs=4", 2, "buyButtonCar3", true, false)]
    public void BuyButtonsNeedTheBalanceOrAVideoAndOwnedCarsShowTheirSelectButton(string prefs, int videoOn, string button, bool shown, bool pressable)
    {
        Play.Open(prefs);
        Program.Tap("GoShop");
        // AD.videoOn is set after the shop opens, and the 0.1 s wait lets shop frames apply it to
        // the buttons.
        AD.videoOn = videoOn;
        Program.Wait(0.1f);
        Assert.Equal(shown, Play.Shown(button));
        Assert.Equal(pressable, shown && Play.Pressable(button));
    }

    [Fact]
    public void BoughtCarIsOwnedSelectedAndDrivenNextRun()
    {
        Play.Open("Money=700;acc=1");
        Play.Do("tap GoShop|tap buyButtonCar1");
        // The price of 500 is taken from the 700, and the new balance of 200 is saved at once and
        // kept through exitShop and the next run.
        Assert.Equal("200", Play.Text("moneyText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.True(Play.Shown("selectCar1"));
        Assert.False(Play.Shown("buyButtonCar1"));
        Play.Do("tap exitShop");
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Play.Do("tap GoShop|tap PlayGameFromShop");
        Assert.Equal("Car1(Clone)", CarController.instance.gameObject.name);
        Assert.Equal(200, GameManager.instance.money);
    }

    [Fact]
    public void SelectingACarSavesItAndLocksOnlyItsButton()
    {
        Play.Open("Car1=1;Cars=1");
        Play.Do("tap GoShop");
        // The selected car's button is locked. Tapping selectCar saves Cars=0 and moves the lock
        // to that button.
        Assert.False(Play.Pressable("selectCar1"));
        Play.Do("tap selectCar");
        Assert.Equal(0, PlayerPrefs.GetInt("Cars"));
        Assert.False(Play.Pressable("selectCar"));
        Assert.True(Play.Pressable("selectCar1"));
    }

    [Fact]
    public void TenVideosUnlockCarThreeCountingOneAdEach()
    {
        Play.Open();
        Play.Do("tap GoShop");
        string output = Play.Do("tap buyButtonCar3|tap buyButtonCar3");
        // Each tap counts one video; two taps leave 8 to go, and eight more reach 10, which
        // unlocks car 3.
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(2, PlayerPrefs.GetInt("ADs"));
        Assert.Equal("8x ", Play.Text("car3TextPrice"));
        Play.Do(string.Join("|", Enumerable.Repeat("tap buyButtonCar3", 8)));
        Assert.Equal(10, PlayerPrefs.GetInt("ADs"));
        Assert.True(Play.Shown("selectCar3"));
        Assert.False(Play.Shown("buyButtonCar3"));
    }

    [Fact]
    public void AdCountLabelsUseTheSavedCountPastTheLastThreshold()
    {
        Play.Open("ADs=50");
        Program.Tap("GoShop");
        // At ADs=50 the car 7 label is empty, and car 11 shows the saved count itself.
        Assert.Equal("", Play.Text("car7TextPrice"));
        Assert.Equal("50", Play.Text("car11TextPrice"));
    }
}
