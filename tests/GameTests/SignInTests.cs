using UnityEngine;
using Xunit;

public class SignInTests : GameTest
{
    [Fact]
    public void SpawnerPutsABlockAtTheCanvasOrigin()
    {
        Play("scene SignIn");
        Transform block = Find("Canvas/Block(Clone)").transform;
        Assert.Equal(0, block.localPosition.x);
        Assert.Equal(0, block.localPosition.y);
    }
}
