using System;
using System.Diagnostics;
using System.IO;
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

/// <summary>The score server stand-in on a free loopback port; http_proxy points the game's WWW at it.</summary>
public static class ScoreServer
{
	static Process process;
	public static void Start()
	{
		if (process != null) return;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string dll = Path.Combine(Root(), "stubs", "LeaderboardServer", "bin", "Debug", "net10.0", "LeaderboardServer.dll");
		process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls http://127.0.0.1:" + port) { RedirectStandardOutput = true, UseShellExecute = false });
		AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { process.Kill(); } catch (Exception) { } };
		while (!process.StandardOutput.ReadLine().Contains("Now listening")) { }
		process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}
	static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}
}
