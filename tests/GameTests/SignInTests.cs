using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SignInTests : GameTest
{
    [Fact]
    public void SignInKeepsTryingUntilTheServerAnswers()
    {
        string log = Logged("scene SignIn", "wait 0.5");
        Assert.Contains("Connection attempt 10", log);
        Assert.DoesNotContain("Connected", log);

        TcpListener server = new TcpListener(IPAddress.Loopback, 51);
        server.Start();
        try
        {
            Assert.Contains("Connected", Logged("wait 0.5"));
        }
        finally
        {
            server.Stop();
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SpawnerPutsABlockAtTheCanvasOrigin()
    {
        Play("scene SignIn");
        Transform block = Find("Canvas/Block(Clone)").transform;
        Assert.Equal(0, block.localPosition.x);
        Assert.Equal(0, block.localPosition.y);
    }
}
