/*
 * Checks gems: an ad adds 5, ten convert to $1000 only when the player has them, and Lock is
 * refused. Gem packs bought through the Purchaser script are declined, and gems are added only
 * when ProcessPurchase is called.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class GemsTests : GameTest
{
    [Fact]
    public void GemsComeFromAdsAndConvertToCash()
    {
        Play("scene Home", "click DiamondsScript ShowAd");
        Assert.Equal(15, Pref("PlayerGems"));

        // Ten gems convert to $1000: 15 → 5 gems, 100 → 1100 cash.
        Play("click DiamondsScript ConvertDiamonds 10");
        Assert.Equal(5, Pref("PlayerGems"));
        Assert.Equal(1100, Pref("PlayerCash"));

        Engine.Sounds.Clear();
        Play("click DiamondsScript ConvertDiamonds 10", "click DiamondsScript Lock");
        Assert.Equal(new[] { "Error", "Error" }, Engine.Sounds);
        Assert.Equal(5, Pref("PlayerGems"));
        Assert.Equal(1100, Pref("PlayerCash"));
    }

    [Fact]
    public void GemPacksAreDeclinedUnlessAPurchaseCompletes()
    {
        Assert.Contains("PaymentDeclined", Logged("scene Home", "click Purchaser BuyConsumable 100"));
        Assert.Equal(10, Pref("PlayerGems"));

        // Product "500" adds 500 gems: 10 → 510.
        Find("Game").GetComponent<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product("500")));
        Assert.Equal(510, Pref("PlayerGems"));

        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Logged("click Purchaser RestorePurchases"));
    }
}
