using UnityEngine;
using Xunit;

public class BusinessTests : GameTest
{
    [Fact]
    public void BuyingGoodsTakesTheirCostFromCashOrTheOverdraft()
    {
        Play("scene Home", "click BusinessController PurchaseSimpleGood Lemon");
        Assert.Equal(1, Pref("Lemon"));
        Assert.Equal(99, Pref("PlayerCash"));

        Play("click HomeScript PurchaseSimpleGood Cup");
        Assert.Equal(1, Pref("Cup"));
        Assert.Equal(97, Pref("PlayerCash"));

        PlayerPrefs.SetInt("PlayerCash", 0);
        Play("click BusinessController PurchaseSimpleGood Sugar");
        Assert.Equal(1, Pref("Sugar"));
        Assert.Equal(4, Pref("OverDraft"));
    }
}
