/*
 * Checks the Home scene and what feeds it: the splash that leads there, the cash and gem display,
 * the debug cash buttons, running costs taken every tick of about 6 seconds, and bankruptcy. It
 * also covers the profits, costs and net popup booked for time spent away, which are worked out
 * from the saved InGameTime against the clock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void SplashPlaysThenHomeLoadsAfterSixSeconds()
    {
        // Home loads between 5.9 and 6.2 seconds after the splash starts.
        Play("scene Splash", "wait 5.9");
        Assert.Equal("AndroidSplashAnim", State("Android Splash(Clone)"));
        Assert.Null(GameObject.Find("Game"));

        Play("wait 0.3");
        Assert.NotNull(GameObject.Find("Game").GetComponent<HomeScript>());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NewPlayerGetsAHundredDollarsAndTenGems()
    {
        Play("scene Home");
        Assert.Equal("$100", Text("Cash"));
        Assert.Equal("10", Text("Gems"));
        Assert.Equal("", Text("OverDraft"));

        // The display refreshes within 0.03 s and shortens large amounts: 12005 shows as $12,005
        // and 2500000 as $2.5million.
        PlayerPrefs.SetInt("PlayerCash", 12005);
        Play("wait 0.03");
        Assert.Equal("$12,005", Text("Cash"));
        PlayerPrefs.SetInt("PlayerCash", 2500000);
        Play("wait 0.03");
        Assert.Equal("$2.5million", Text("Cash"));
    }

    [Fact]
    public void CashButtonsAddAndSubtractOneDollar()
    {
        Play("scene Home", "click CashDebuger AddCash");
        Assert.Equal("$101", Text("Cash"));

        Play("click CashDebuger SubtractCash", "click CashDebuger SubtractCash");
        Assert.Equal("$99", Text("Cash"));
    }

    [Fact]
    public void RunningCostsComeFromCashThenTheOverdraftUntilBankruptcy()
    {
        Play("scene Home");
        // An owned stand with no employee still costs its wage every tick: 100 − 60 = 40 after the
        // first.
        PlayerPrefs.SetString("Lemonade Stand", "None");
        PlayerPrefs.SetInt("Lemonade StandWage", 60);
        Play("wait 6.1");
        Assert.Equal(40, Pref("PlayerCash"));

        // The $40 left pays what it can; the rest of the $60 goes to the overdraft.
        Play("wait 6");
        Assert.Equal(0, Pref("PlayerCash"));
        Assert.Equal(20, Pref("OverDraft"));

        // With cash at 0, the added dollar pays off overdraft, 20 → 19, and cash stays 0.
        Play("click CashDebuger AddCash", "wait 0.3");
        Assert.Equal(0, Pref("PlayerCash"));
        Assert.Equal(19, Pref("OverDraft"));

        PlayerPrefs.SetInt("Lemonade StandWage", 1000);
        Play("wait 6");
        Assert.Equal(1019, Pref("OverDraft"));

        // A tick after the overdraft reaches 1019 the player goes bankrupt. The save returns to a
        // new player's $100 and 10 gems, without the stand.
        Play("wait 6.1");
        Assert.False(PlayerPrefs.HasKey("Lemonade Stand"));
        Assert.Equal("$100", Text("Cash"));
        Assert.Equal("10", Text("Gems"));
        Assert.Equal(0, Pref("OverDraft"));
    }

    [Fact]
    public void TimeAwayBooksProfitsAndCostsAndShowsTheNet()
    {
        // 20 ticks away: three runs on three sets of goods, and $7 a tick from cash while it covers
        // them, then into the overdraft, with the first tick at Home taking the $3 left.
        SavedGameWithRunStand(cash: 10, goods: 3, secondsAway: 120);
        // The 21 ticks of $7 cost 147: 10 comes from cash and 137 from the overdraft. The three
        // runs book 3 × 30 = 90 in LSProfit.
        Play("scene Home");
        Assert.Equal(90, Pref("LSProfit"));
        Assert.Equal(137, Pref("OverDraft"));
        // InGameTime is stamped with the current time on load.
        Assert.InRange(Pref("InGameTime"), SecondsAgo(1), SecondsAgo(0));
        Play("wait 2.5");
        // The net of −50 is the 90 made less 20 × 7 = 140 of costs while away, and a loss shows in
        // red.
        Assert.Equal("Loss", State("Notification(Clone)"));
        Assert.Equal("$-50", Text("Notification(Clone)/Amount"));
        Assert.Equal(1, Find("Notification(Clone)/Amount").GetComponent<Text>().color.r);
        // Dismissed while it shows, the popup stops for good.
        Play("click HomeScript ManuallyRemoveNotifier", "wait 8");
        Assert.Null(Find("Notification(Clone)"));
        Assert.Empty(Engine.Exceptions);

        // The Hot Dog Cart runs 9 s: 15 ticks away are 10 runs.
        PlayerPrefs.DeleteAll();
        SavedGame(1000, "Hot Dog Cart");
        PlayerPrefs.SetInt("InGameTime", SecondsAgo(90));
        PlayerPrefs.SetString("Hot Dog Cart", "1");
        foreach (string supply in new[] { "Bread", "Sausage", "HC Gas", "HC Water" })
            PlayerPrefs.SetInt(supply, 20);
        Play("scene Home");
        // 1300 over 10 runs is $130 a run for the cart.
        Assert.Equal(1300, Pref("HCProfit"));

        // Nothing made or lost shows nothing, and a later net shows.
        PlayerPrefs.DeleteAll();
        SavedGame(100);
        Play("scene Home", "wait 2.5");
        Assert.Null(Find("Notification(Clone)"));
        // CallNotification shows whatever NetProfitSinceOff holds when it is called.
        PlayerPrefs.SetInt("NetProfitSinceOff", 50);
        Play("click HomeScript CallNotification", "wait 2.5");
        Assert.Equal("$50", Text("Notification(Clone)/Amount"));

        SavedGameWithRunStand(cash: 1000, goods: 20, secondsAway: 60);
        Play("scene Home", "wait 2.5");
        // A gain shows the Made state in green.
        Assert.Equal("Made", State("Notification(Clone)"));
        Assert.Equal("$260", Text("Notification(Clone)/Amount"));
        Assert.Equal(1, Find("Notification(Clone)/Amount").GetComponent<Text>().color.g);
    }
}
