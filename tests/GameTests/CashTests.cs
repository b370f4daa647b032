using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CashTests
{
    [Fact]
    public void CashButtonsAddAndSubtractOneDollar()
    {
        Engine.Reset();
        Engine.Scenes["Cash"] = () => new GameObject("Debug Buttons").AddComponent<CashDebuger>();
        Engine.LoadScene("Cash");
        Engine.Frame();
        PlayerPrefs.SetInt("PlayerCash", 100);

        GameObject.Find("Debug Buttons").GetComponent<CashDebuger>().AddCash();
        Assert.Equal(101, PlayerPrefs.GetInt("PlayerCash"));
        GameObject.Find("Debug Buttons").GetComponent<CashDebuger>().SubtractCash();
        GameObject.Find("Debug Buttons").GetComponent<CashDebuger>().SubtractCash();
        Assert.Equal(99, PlayerPrefs.GetInt("PlayerCash"));
    }
}
