// Base of the job tests: each test starts the game as the host does, on a fresh engine and a PlayerPrefs file of its own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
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
