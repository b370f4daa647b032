using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SignInTests : GameTest
{
    [Fact]
    public void SignInKeepsTryingUntilTheServerAnswers()
    {
        string log = Logged("scene SignIn") + LoggedUntil("Connection attempt 10");
        Assert.DoesNotContain("Connected", log);

        // The next attempt waits on a server too busy to take it, while the frames go on.
        TcpListener server = new TcpListener(IPAddress.Loopback, 51);
        server.Start(1);
        TcpClient[] waiting = { new TcpClient(), new TcpClient() };
        try
        {
            foreach (TcpClient client in waiting)
                client.Connect(IPAddress.Loopback, 51);
            Stopwatch clock = Stopwatch.StartNew();
            LoggedUntil("Connection attempt");
            Assert.InRange(clock.Elapsed.TotalSeconds, 0, 5);
            Assert.DoesNotContain("Connected", Logged("wait 0.5"));

            server.AcceptTcpClient();
            server.AcceptTcpClient();
            LoggedUntil("Connected");
        }
        finally
        {
            foreach (TcpClient client in waiting)
                client.Dispose();
            server.Stop();
        }
        Assert.Empty(Engine.Exceptions);
    }

    // Runs frames, one at a time, until the player log shows the text; the server answers in real
    // time.
    static string LoggedUntil(string text)
    {
        string log = "";
        for (Stopwatch clock = Stopwatch.StartNew(); !log.Contains(text); )
        {
            Assert.True(clock.Elapsed.TotalSeconds < 10, "no \"" + text + "\" in the log");
            log += Logged("wait 0.03");
        }
        return log;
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
