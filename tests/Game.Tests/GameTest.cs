// Base of the job tests: each test starts the game as the host does, on a fresh engine and a PlayerPrefs file of its own.
using System;
using System.IO;
using System.Linq;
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

	bool serverStarted;

	// The game server stand-in on the port GAME_SERVER_URL names, until the test ends.
	protected void StartServer()
	{
		GameServer.Program.Start(serverPort);
		serverStarted = true;
	}

	// Start, the splash's opening, then the tap into the lobby; afterLogin runs on the logged-in user before the lobby loads.
	protected static void EnterLobby(Action afterLogin = null)
	{
		// What a new process starts with: these statics outlive Game.Start in one test process.
		Constants.selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY;
		Constants.SellIdx = 0;
		OptionAtive.bOpen = false;
		Constants.score = Constants.gold = Constants.exp = 0;
		Constants.isGameResult = Constants.isPause = Constants.feverFlag = PauseController.isPause = false;
		Constants.stageNumber = Constants.PrestageNumber = Constants.gameLevel = Constants.PregameLevel = 1;
		Constants.NowLev = ChangeLev.open = 0;
		Constants.magazine = Constants.attackSpeed = 0;
		PopUpEvent.Method(null, null);
		Game.Start();
		Game.Wait(11);
		if (afterLogin != null) afterLogin();
		Game.Tap(640, 360);
		Game.Wait(1);
		Assert.Equal("scRanking_N", Application.loadedLevelName);
	}

	protected static GameObject Find(string path) { return GameObject.Find(path); }
	protected static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
	protected static bool Shown(string path) { return Find(path) != null; }

	protected static bool WaitFor(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 30 && !done(); i++) Game.Frames(1);
		return done();
	}

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static GameObject[] Named(string name) { return Engine.LiveObjects().Where(o => o.name == name && o.activeInHierarchy).ToArray(); }

	protected static User SavedUser() { return LitJson.JsonMapper.ToObject<User>(PlayerPrefs.GetString(Constants.user.KakaoUserId + "_user")); }

	public virtual void Dispose()
	{
		if (serverStarted) GameServer.Program.Stop();
		Engine.Reset();
		if (File.Exists(prefsPath)) File.Delete(prefsPath);
	}
}
