// Base of the job tests: each test starts the game as the host does, on a fresh engine and a PlayerPrefs file of its own.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	// The game server stand-in's port for the tests that start it (GameServer.Program.Start(serverPort)); ClientController reads
	// GAME_SERVER_URL once, so it is set before any test runs.
	protected static readonly int serverPort = FreePort();

	static GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + serverPort + "/Func.asmx/");
	}

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
		PlayerPrefs.Reload();
	}

	public virtual void Dispose()
	{
		Engine.Reset();
		if (File.Exists(prefsPath)) File.Delete(prefsPath);
	}
}
