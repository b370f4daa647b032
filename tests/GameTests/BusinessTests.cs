/*
 * Drives the Home scene's business controls through GameTest's Play commands and checks the
 * results in saved values, animator states, on-screen texts and the sounds the engine recorded.
 * Each test first seeds its own save: SavedGame for an owned business with no employee, or
 * SavedGameWithRunStand for a staffed Lemonade Stand. It then clicks script methods by name and
 * lets game time pass with waits. Together the tests cover goods, utilities, manual runs,
 * collecting profit and employee-run businesses.
 */
using UnityEngine;
using Xunit;

public class BusinessTests : GameTest
{
    [Fact]
    public void BuyingGoodsTakesTheirCostFromCashOrTheOverdraft()
    {
        // A new game starts with $100, so the Lemon's cost of 1 leaves 99.
        Play("scene Home", "click BusinessController PurchaseSimpleGood Lemon");
        Assert.Equal(1, Pref("Lemon"));
        Assert.Equal(99, Pref("PlayerCash"));

        // The Cup, bought through HomeScript instead, costs 2: 99 → 97.
        Play("click HomeScript PurchaseSimpleGood Cup");
        Assert.Equal(1, Pref("Cup"));
        Assert.Equal(97, Pref("PlayerCash"));

        // With cash at 0, the Sugar's cost of 4 is booked to OverDraft.
        PlayerPrefs.SetInt("PlayerCash", 0);
        Play("click BusinessController PurchaseSimpleGood Sugar");
        Assert.Equal(1, Pref("Sugar"));
        Assert.Equal(4, Pref("OverDraft"));
    }

    [Fact]
    public void UtilitiesSwitchOnAndOffWithTheirCost()
    {
        SavedGame(100, "Lemonade Stand");
        // Switching LS Water on saves 1 under its key, sets its animator state and adds its $2 to
        // the shown expenses. A second toggle undoes all three.
        Play("scene Home", "click BusinessController ToggleUtility LS Water");
        Assert.Equal(1, Pref("LS Water"));
        Assert.Equal("LS Water", State("Lemonade Stand(Clone)/LS Water"));
        Assert.Equal("- $2", Text("Expenses"));

        Play("click BusinessController ToggleUtility LS Water");
        Assert.Equal(0, Pref("LS Water"));
        Assert.Equal("No LS Water", State("Lemonade Stand(Clone)/LS Water"));
        Assert.Equal("- $0", Text("Expenses"));
    }

    [Fact]
    public void StartingTheStandUsesAGoodOfEachAndPaysThirtyAfterItsRun()
    {
        SavedGame(100, "Lemonade Stand");
        // With no goods or LS Water the start is refused: an Error sound plays and the loader
        // stays NotRunning.
        Play("scene Home", "click BusinessController StartBusiness 0");
        Assert.Contains("Error", Engine.Sounds);
        Assert.Equal("NotRunning", State("Lemonade Stand Menu/Loader"));

        foreach (string good in new[] { "Lemon", "Cup", "Sugar" })
            PlayerPrefs.SetInt(good, 2);
        PlayerPrefs.SetInt("LS Water", 1);
        // Sounds are cleared so the next assert can require that starting plays Business Start and
        // nothing else.
        Engine.Sounds.Clear();
        Play("click BusinessController StartBusiness 0");
        // Starting takes one of each good: 2 → 1.
        Assert.Equal(1, Pref("Lemon"));
        Assert.Equal(1, Pref("Cup"));
        Assert.Equal(1, Pref("Sugar"));
        Assert.Equal("Loader", State("Lemonade Stand Menu/Loader"));
        Assert.Equal(new[] { "Business Start" }, Engine.Sounds);

        // A running business can't be started again until its run is over.
        Play("wait 5.8", "click BusinessController StartBusiness 0");
        Assert.Contains("Error", Engine.Sounds);
        Assert.Equal("Collect: $0", Text("Lemonade Stand Menu/Loader/Profit/Amount"));
        // The run ends between 5.8 and 6.0 seconds after its start, and only then does its $30
        // show as profit to collect. Only after that does a new start take the last good of each.
        Play("wait 0.2");
        Assert.Equal("Collect: $30", Text("Lemonade Stand Menu/Loader/Profit/Amount"));
        Play("click BusinessController StartBusiness 0");
        Assert.Equal("Loader", State("Lemonade Stand Menu/Loader"));
        Assert.Equal(0, Pref("Lemon"));
    }

    [Fact]
    public void CollectingMovesTheProfitToCash()
    {
        SavedGame(100, "Lemonade Stand");
        // Collecting moves the whole LSProfit of 30 into cash, 100 → 130. A second collect, with
        // nothing left, only plays Error.
        PlayerPrefs.SetInt("LSProfit", 30);
        Play("scene Home", "click BusinessController CollectBusinessProfit 0");
        Assert.Equal(130, Pref("PlayerCash"));
        Assert.Equal("Collect: $0", Text("Lemonade Stand Menu/Loader/Profit/Amount"));
        Assert.Contains("Register", Engine.Sounds);

        Engine.Sounds.Clear();
        Play("click BusinessController CollectBusinessProfit 0");
        Assert.Equal(new[] { "Error" }, Engine.Sounds);
        Assert.Equal(130, Pref("PlayerCash"));
    }

    [Fact]
    public void AHiredEmployeeRunsTheStandWhileGoodsLast()
    {
        // With secondsAway at 0 no time away is booked, so the stand is running from load and
        // shows its $30 as revenue.
        SavedGameWithRunStand(cash: 100, goods: 2, secondsAway: 0);
        Play("scene Home");
        Assert.Equal("Loader", State("Lemonade Stand Menu/Loader"));
        Assert.Equal("+ $30", Text("Revenue"));

        // 12.2 seconds cover two runs of about 6 seconds on the two sets of goods: 2 × 30 = 60 in
        // LSProfit. With no goods left, the stand stops and revenue drops to $0.
        Play("wait 12.2");
        Assert.Equal(60, Pref("LSProfit"));
        Assert.Equal(0, Pref("Lemon"));
        Assert.Equal("NotRunning", State("Lemonade Stand Menu/Loader"));
        Assert.Equal("+ $0", Text("Revenue"));
    }

    [Fact]
    public void OnlyAnEmployeeAsProductiveAsTheBusinessDemandsEarnsItsRevenue()
    {
        // The Barber Shop demands 10; employee "1" makes 5, employee "2" makes 10.
        SavedGame(100, "Barber Shop");
        PlayerPrefs.SetString("Barber Shop", "1");
        PlayerPrefs.SetInt("Shaver", 1);
        PlayerPrefs.SetInt("BS Electricity", 1);
        // Loading the scene again picks up the changed employee: employee 2 moves the revenue from
        // $0 to $230.
        Play("scene Home");
        Assert.Equal("+ $0", Text("Revenue"));

        PlayerPrefs.SetString("Barber Shop", "2");
        Play("scene Home");
        Assert.Equal("+ $230", Text("Revenue"));

        // A stand bought here has no employee yet, so it doesn't run by itself.
        SavedGame(100);
        Play("scene Home", "click CallBases CallBase Business Store", "wait 1", "click BusinessStore PurchaseBusiness Lemonade Stand",
            "click BusinessController PurchaseSimpleGood Lemon", "click BusinessController PurchaseSimpleGood Cup",
            "click BusinessController PurchaseSimpleGood Sugar", "click BusinessController ToggleUtility LS Water", "wait 1");
        Assert.Equal("NotRunning", State("Lemonade Stand Menu/Loader"));
        // Lemon still at 1 shows the goods just bought were not used.
        Assert.Equal(1, Pref("Lemon"));
    }
}
