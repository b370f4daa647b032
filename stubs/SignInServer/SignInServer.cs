// Stand-in for the game's sign-in server: listens on 127.0.0.1 port 51, accepts every connection and
// prints a line for each. It signs nobody in; the game only needs the connection.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

public static class SignInServer
{
    public static void Main()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 51);
        listener.Start();
        Console.WriteLine("Listening on 127.0.0.1 port 51");
        // The connections stay open while the server runs.
        List<Socket> connections = new List<Socket>();
        while (true)
        {
            connections.Add(listener.AcceptSocket());
            Console.WriteLine("Connection " + connections.Count + " from " + connections[^1].RemoteEndPoint);
        }
    }
}
