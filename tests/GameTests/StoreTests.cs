using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void StoreShowsCashOwnedBusinessesAndLocksThenSlidesAway()
    {
        PlayerPrefs.SetInt("PlayerCash", 350);
        PlayerPrefs.SetString("Lemonade Stand", "None");
        Play("scene Home", "click CallBases CallBase Business Store", "wait 1");
        Assert.Equal("$350", Text("Business Store(Clone)/Store Cash"));
        Assert.Equal("BusinessOwned", State("Business Store(Clone)/Lemonade Stand"));
        Assert.Equal("Buy", State("Business Store(Clone)/Hot Dog Cart"));
        // Barber Shop, Taxi Association, PC Repair Shop and Tire Shop cost more than $350.
        Assert.Equal(4, Engine.Live.Count(o => o.name == "Lock(Clone)"));

        Play("click BaseRemover RemoveBase Business Store(Clone)", "wait 2");
        Assert.Null(Find("Business Store(Clone)"));
        Assert.Equal(0, Engine.Live.Count(o => o.name == "Lock(Clone)"));
    }

    [Fact]
    public void BuyingTheLemonadeStandPaysAndStartsItsBuilding()
    {
        Play("scene Home", "click CallBases CallBase Business Store", "wait 1", "click BusinessStore PurchaseBusiness Barber Shop");
        Assert.Contains("Error", Engine.Sounds);
        Assert.Equal(100, Pref("PlayerCash"));
        Assert.False(PlayerPrefs.HasKey("Barber Shop"));

        Play("click BusinessStore PurchaseBusiness Lemonade Stand");
        Assert.Equal(35, Pref("PlayerCash"));
        Assert.Equal("$35", Text("Business Store(Clone)/Store Cash"));
        Assert.Equal("None", PlayerPrefs.GetString("Lemonade Stand"));
        Assert.True(PlayerPrefs.HasKey("Lemonade StandBuildTime"));
        Assert.Equal("5", Text("Lemonade Stand(Clone)/Text"));
        Assert.Matches("^2m (29|30)s$", Text("Building Poster(Clone)/Loader/Amount"));
        Assert.Equal("3", Text("Finish Button 1(Clone)/Amount"));
    }
}
