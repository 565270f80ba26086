using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The saved game, the engine's statics and the singletons are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared saved game, with the example host's scenes and what it prints.
public abstract class SceneTest
{
    // Crash icon files served by path, for every race scene that a test opens.
    protected static readonly Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();
    protected readonly StringWriter output = new StringWriter();

    static SceneTest()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "car-game-tests"));
        // A local server stands in for the icon host, reached as the HTTP proxy.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        new Thread(() => { while (true) { Serve(listener.AcceptTcpClient()); } }) { IsBackground = true }.Start();
    }

    protected SceneTest()
    {
        Console.SetOut(this.output);
        PlayerPrefs.DeleteAll();
        served.Clear();
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream);
            string path = new Uri(reader.ReadLine().Split(' ')[1]).AbsolutePath;
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            byte[] body = served.GetValueOrDefault(path, Array.Empty<byte>());
            string status = served.ContainsKey(path) ? "200 OK" : "404 Not Found";
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
            stream.Write(body);
        }
    }

    protected static void Open(string scene) => Host.Run("load " + scene);
    protected static GameObject Find(string name) => Host.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
}
