/*
 * Checks the business store and building construction in the Home scene. Each test seeds player
 * prefs such as PlayerCash, PlayerGems, a business's own key and its name plus BuildTime, drives
 * scene loads, clicks and waits through Play, then reads back prefs, UI text and live objects. The
 * timed checks rest on a 150 second Lemonade Stand build and a gem price of one per whole minute
 * left plus one, and their regexes allow a second to tick over between steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void StoreShowsCashOwnedBusinessesAndLocksThenSlidesAway()
    {
        SavedGame(350, "Lemonade Stand");
        Play("scene Home", "click CallBases CallBase Business Store", "wait 1");
        Assert.Equal("$350", Text("Business Store(Clone)/Store Cash"));
        Assert.Equal("BusinessOwned", State("Business Store(Clone)/Lemonade Stand"));
        Assert.Equal("Buy", State("Business Store(Clone)/Hot Dog Cart"));
        // Barber Shop, Taxi Association, PC Repair Shop and Tire Shop cost more than $350.
        Assert.Equal(4, Engine.Live.Count(o => o.name == "Lock(Clone)"));

        // Removing the base and waiting two seconds must destroy the store and every lock it
        // spawned.
        Play("click BaseRemover RemoveBase Business Store(Clone)", "wait 2");
        Assert.Null(Find("Business Store(Clone)"));
        Assert.Equal(0, Engine.Live.Count(o => o.name == "Lock(Clone)"));

        // A second base called while the first drops in: both land.
        Play("click CallBases CallBase Business Store", "click CallBases CallBase Business Store", "wait 1");
        Assert.All(Engine.Live.Where(o => o.name == "Business Store(Clone)"),
            store => Assert.Equal(Find("Canvas/Base Pos").transform.localPosition.y, store.transform.localPosition.y));
    }

    [Fact]
    public void BuyingTheLemonadeStandPaysAndStartsItsBuilding()
    {
        // A fresh game holds $100, below the Barber Shop price, so the purchase is refused with
        // the Error sound and no key is written.
        Play("scene Home", "click CallBases CallBase Business Store", "wait 1", "click BusinessStore PurchaseBusiness Barber Shop");
        Assert.Contains("Error", Engine.Sounds);
        Assert.Equal(100, Pref("PlayerCash"));
        Assert.False(PlayerPrefs.HasKey("Barber Shop"));

        // Cash falling from 100 to 35 shows the stand costs $65; its key becomes None and a
        // BuildTime is stored.
        Play("click BusinessStore PurchaseBusiness Lemonade Stand");
        Assert.Equal(35, Pref("PlayerCash"));
        Assert.Equal("$35", Text("Business Store(Clone)/Store Cash"));
        Assert.Equal("None", PlayerPrefs.GetString("Lemonade Stand"));
        Assert.True(PlayerPrefs.HasKey("Lemonade StandBuildTime"));
        Assert.Equal("5", Text("Lemonade Stand(Clone)/Text"));
        Assert.Matches("^2m (29|30)s$", Text("Building Poster(Clone)/Loader/Amount"));
        // Two whole minutes left of 2m 30s, plus one, gives 3 gems.
        Assert.Equal("3", Text("Finish Button 1(Clone)/Amount"));

        // A business already owned is not charged for again.
        Play("click BusinessStore PurchaseBusiness Lemonade Stand");
        Assert.Equal(35, Pref("PlayerCash"));
    }

    [Fact]
    public void ConstructionEndsOnceItsTimeHasPassed()
    {
        SavedGame(100, "Lemonade Stand");
        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(100));
        Play("scene Home");
        HomeScript home = Find("Game").GetComponent<HomeScript>();
        // Begun 100 seconds ago, 50 of the 150 seconds remain.
        Assert.Matches("^(49|50)s$", Text("Building Poster(Clone)/Loader/Amount"));

        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(151));
        Play("wait 0.5");
        // Unity's overloaded == reports a destroyed component as null, which Assert.Null would not
        // see on the raw reference.
        Assert.True(home == null);
        Assert.False(PlayerPrefs.HasKey("Lemonade StandBuildTime"));
        Assert.Null(Find("Building Poster(Clone)"));
        Assert.Null(Find("Finish Button 1(Clone)"));
        Assert.NotNull(Find("Lemonade Stand(Clone)"));
        Assert.Single(Engine.Live, o => o.name == "BackGroundMusic");

        // A building begun 40 days ago, in another month, is finished.
        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(40 * 86400));
        Play("scene Home");
        Assert.False(PlayerPrefs.HasKey("Lemonade StandBuildTime"));
        Assert.Null(Find("Building Poster(Clone)"));
    }

    [Fact]
    public void FinishingWithGemsPaysAGemAMinuteLeftPlusOne()
    {
        SavedGame(100, "Lemonade Stand");
        PlayerPrefs.SetInt("PlayerGems", 2);
        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(0));
        Play("scene Home", "click FinishButton FinishBuildingWithGems 0");
        // Two gems fall short of the 3 needed, so nothing is paid and the poster stays.
        Assert.Equal("3", Text("Finish Button 1(Clone)/Amount"));
        Assert.Equal(2, Pref("PlayerGems"));
        Assert.NotNull(Find("Building Poster(Clone)"));

        PlayerPrefs.SetInt("PlayerGems", 10);
        Play("click FinishButton FinishBuildingWithGems 0", "wait 0.5");
        Assert.Equal(7, Pref("PlayerGems"));
        Assert.False(PlayerPrefs.HasKey("Lemonade StandBuildTime"));
        Assert.Null(Find("Building Poster(Clone)"));

        // At tutorial stage 2 the poster stays up; once the build time has passed, finishing
        // costs the one gem of no time left.
        PlayerPrefs.SetInt("Tutorial", 2);
        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(0));
        Play("scene Home");
        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(400));
        Play("click FinishButton FinishBuildingWithGems 0");
        // 400 seconds is past the 150 second build, so only the extra gem is paid: 7 - 1 = 6.
        Assert.Equal(6, Pref("PlayerGems"));
    }

    [Fact]
    public void EachConstructionHasItsOwnPosterAndFinishButton()
    {
        SavedGame(100, "Lemonade Stand", "Tire Shop");
        PlayerPrefs.SetInt("PlayerGems", 100);
        PlayerPrefs.SetInt("Lemonade StandBuildTime", SecondsAgo(0));
        PlayerPrefs.SetInt("Tire ShopBuildTime", SecondsAgo(0));
        Play("scene Home", "wait 0.3");
        Text tirePosterTime = Engine.Live.Where(o => o.name == "Building Poster(Clone)").ElementAt(1).transform.Find("Loader").Find("Amount").GetComponent<Text>();
        Assert.Matches("^1h (19m 59s|20m 0s)$", tirePosterTime.text);
        // 80 minutes left gives 81 gems, or 80 once the clock drops to 79m 59s.
        Assert.Matches("^(80|81)$", Text("Finish Button 2(Clone)/Amount"));

        // Index 1 finishes the Tire Shop alone: 100 minus 80 or 81 leaves 19 or 20 gems.
        Play("click FinishButton FinishBuildingWithGems 1");
        Assert.InRange(Pref("PlayerGems"), 19, 20);
        Assert.Equal(0, Pref("Tire ShopBuildTime"));
        Assert.NotEqual(0, Pref("Lemonade StandBuildTime"));
    }
}
