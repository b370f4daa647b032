using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SignInTests : GameTest
{
    [Fact]
    public void SignInKeepsTryingUntilTheServerAnswers()
    {
        TextWriter playerLog = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        TcpListener server = new TcpListener(IPAddress.Loopback, 51);
        try
        {
            Play("scene SignIn", "wait 0.5");
            Assert.Contains("Connection attempt 10", log.ToString());
            Assert.DoesNotContain("Connected", log.ToString());

            server.Start();
            Play("wait 0.5");
            Assert.Contains("Connected", log.ToString());
            Assert.Empty(Engine.Exceptions);
        }
        finally
        {
            server.Stop();
            Console.SetError(playerLog);
        }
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
