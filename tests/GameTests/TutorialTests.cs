/*
 * Walks the stage number kept in the Tutorial pref through the Home scene, clicking the same
 * handlers a player would and waiting for each prompt to appear. The first test follows a new
 * player through every prompt, checking the stage and the prompt object after each step. The
 * others check that supplies held before their steps let the stages pass unclicked, and that only
 * leaving the store at stage 1 sends the tutorial back to stage 0.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    [Fact]
    public void TutorialLeadsANewPlayerFromWelcomeToTheEnd()
    {
        Play("scene Home");
        Assert.Equal(0, Pref("Tutorial"));
        Assert.NotNull(Find("Welcome(Clone)"));
        // After three seconds at stage 0 the Welcome prompt gives way to Go To The Store.
        Play("wait 3");
        Assert.Null(Find("Welcome(Clone)"));
        Assert.NotNull(Find("Go To The Store(Clone)"));
        // The ping plays over the music, which goes on.
        Assert.Contains("Ping", Engine.Sounds);
        Assert.Equal("Music", Find("Game").GetComponent<TutorialScript>().BackgroundMusicSource.clip.name);

        Play("click TutorialScript BusinessesDetectForTut", "click CallBases CallBase Business Store", "wait 2");
        Assert.Equal(1, Pref("Tutorial"));
        Assert.NotNull(Find("Buy The Lemonade Stand(Clone)"));

        Play("click BusinessStore PurchaseBusiness Lemonade Stand", "wait 4");
        Assert.Equal(2, Pref("Tutorial"));
        Assert.NotNull(Find("Go Home(Clone)"));

        Play("click BaseRemover RemoveBase Business Store(Clone)", "wait 2");
        // Going home moves the stage from 2 straight to 4.
        Assert.Equal(4, Pref("Tutorial"));
        Assert.Null(Find("Go Home(Clone)"));
        Assert.NotNull(Find("Finish The Building(Clone)"));

        Play("click FinishButton FinishBuildingWithGems 0", "wait 4");
        Assert.Equal(7, Pref("PlayerGems"));
        Assert.NotNull(Find("Buy Goods(Clone)"));

        Play("click HomeScript PurchaseSimpleGood Lemon", "click HomeScript PurchaseSimpleGood Cup", "click HomeScript PurchaseSimpleGood Sugar", "wait 2");
        // Only once all three goods are bought does the stage reach 7.
        Assert.Equal(7, Pref("Tutorial"));
        Assert.NotNull(Find("Switch On The Water(Clone)"));

        Play("click BusinessController ToggleUtility LS Water", "wait 3");
        Assert.Equal(8, Pref("Tutorial"));
        Assert.NotNull(Find("Start The Business(Clone)"));

        Play("click BusinessController StartBusiness 0", "wait 7");
        Assert.Equal(10, Pref("Tutorial"));
        Assert.NotNull(Find("Collect The Profit(Clone)"));

        Play("click BusinessController CollectBusinessProfit 0", "wait 2");
        Assert.Equal(11, Pref("Tutorial"));
        Assert.NotNull(Find("Your Cash(Clone)"));

        // The Your Cash prompt closes by itself after the wait, leaving the tutorial at stage 12.
        Play("wait 8");
        Assert.Equal(12, Pref("Tutorial"));
        Assert.Null(Find("Your Cash(Clone)"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GoodsAndWaterGotBeforeTheirStepsLetTheTutorialGoOn()
    {
        SavedGame(100, "Lemonade Stand");
        // With Lemon, Cup, Sugar and LS Water already at 1, stages 6 and 7 pass without any clicks
        // and the tutorial stops at 8.
        PlayerPrefs.SetInt("Tutorial", 6);
        foreach (string supply in new[] { "Lemon", "Cup", "Sugar", "LS Water" })
            PlayerPrefs.SetInt(supply, 1);
        Play("scene Home", "wait 8");
        Assert.Equal(8, Pref("Tutorial"));
        Assert.NotNull(Find("Start The Business(Clone)"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OnlyTheStoreAtStageOneRestartsTheTutorial()
    {
        Play("scene Home", "wait 3", "click TutorialScript BusinessesDetectForTut", "click CallBases CallBase Business Store", "wait 2",
            "click BaseRemover RemoveBase Business Store(Clone)", "wait 1");
        Assert.Equal(0, Pref("Tutorial"));
        // The reset at stage 1 also deletes TutorialInterupt and hides both prompts until Go To
        // The Store comes back three seconds later.
        Assert.False(PlayerPrefs.HasKey("TutorialInterupt"));
        Assert.Null(Find("Buy The Lemonade Stand(Clone)"));
        Assert.Null(Find("Go To The Store(Clone)"));

        Play("wait 3");
        Assert.NotNull(Find("Go To The Store(Clone)"));

        // Opening the store at a later stage keeps it.
        SavedGame(100, "Lemonade Stand");
        PlayerPrefs.SetInt("Tutorial", 6);
        Play("scene Home", "click TutorialScript BusinessesDetectForTut");
        Assert.Equal(6, Pref("Tutorial"));
    }
}
