using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps trying to open a TCP connection to the server's address and port when the scene starts.
/// </summary>
public class SignInScript : MonoBehaviour
{
    /// <summary>
    /// Used to establish Connection to the Server.
    /// </summary>
    private const int PORT = 51;

    /// <summary>
    /// The server's address; the scene sets it.
    /// </summary>
    public string ServerAddress = "192.168.0.2";

    /// <summary>
    /// Used to establish Connection to the Server.
    /// </summary>
    private static readonly Socket ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
    
	void Start ()
    {
        StartCoroutine(ConnectToServer());
	}
	
	void Update ()
    {
		
	}

    IEnumerator ConnectToServer()
    {
        int attempts = 0;
        Task Connecting = Task.CompletedTask;

        yield return new WaitForSeconds(0);

        // Looped Connection
        while (!ClientSocket.Connected)
        {
            try
            {
                attempts++;
                Debug.Log("Connection attempt " + attempts);
                Connecting = ClientSocket.ConnectAsync(IPAddress.Parse(ServerAddress), PORT);
            }
            catch (SocketException)
            {
                
            }

            // The game goes on while the attempt waits for the server's answer
            while (!Connecting.IsCompleted)
            {
                yield return new WaitForSeconds(0);
            }

            yield return new WaitForSeconds(0);

        }
        Debug.Log("Connected");

        yield return new WaitForSeconds(0);
    }
}
