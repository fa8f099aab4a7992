using System;
using System.Reflection;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine stand-in afresh: no objects, no saved values.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Host.LevelLoaded = null;
		UnityEngine.Random.source = new System.Random(7);
		ScoreServer.Start();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
}

/// <summary>The score server stand-in, in this process on a free loopback port; http_proxy points the game's WWW at it.</summary>
public static class ScoreServer
{
	static Thread thread;
	public static void Start()
	{
		if (thread != null) return;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string url = "http://127.0.0.1:" + port;
		MethodInfo main = Assembly.Load("LeaderboardServer").EntryPoint;
		thread = new Thread(() => main.Invoke(null, new object[] { new[] { "--urls", url, "--Logging:LogLevel:Default=Warning" } })) { IsBackground = true };
		thread.Start();
		for (int i = 0; i < 200; i++)
		{
			try { using (new TcpClient("127.0.0.1", port)) break; }
			catch (SocketException) { Thread.Sleep(50); }
		}
		Environment.SetEnvironmentVariable("http_proxy", url);
	}
}
