// Stand-in for UnityEngine's Application, scene loading (AsyncOperation), SystemInfo, QualitySettings, Handheld and Debug.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }
	public enum DeviceType { Handheld, Desktop }

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal bool additive;
		internal bool done;
		internal float progressValue;
		public bool allowSceneActivation { get; set; }
		public float progress { get { return progressValue; } internal set { progressValue = value; } }
		internal bool isDone { get { return done; } }

		internal AsyncOperation(string scene, bool additive)
		{
			this.scene = scene;
			this.additive = additive;
			allowSceneActivation = true;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevel; } }
		/// <summary>
		/// Always LinuxPlayer here, whereas Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate { get; set; }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

		// Loads at the end of this frame, like the engine.
		public static void LoadLevel(string name)
		{
			AsyncOperation op = new AsyncOperation(name, false);
			op.progress = 0.9f;
			Engine.QueueLoad(op);
		}
		public static AsyncOperation LoadLevelAsync(string levelName) { return Queue(levelName, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Queue(levelName, true); }
		static AsyncOperation Queue(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation(name, additive);
			Engine.QueueLoad(op);
			return op;
		}

		public static void Quit() { Engine.Quit(); }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Always Desktop here; Unity reports the kind of device.
		/// </summary>
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		// Stable for this machine, and it holds digits (the login id is made from them).
		public static string deviceUniqueIdentifier
		{
			get
			{
				string seed = Environment.MachineName;
				if (File.Exists("/etc/machine-id")) seed = File.ReadAllText("/etc/machine-id").Trim();
				byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(seed));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Handheld
	{
		/// <summary>
		/// Does nothing here; Unity makes the device vibrate.
		/// </summary>
		public static void Vibrate() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
