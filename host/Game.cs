// The host: plays the engine's part. It registers the scene builders, loads the first scene, runs frames and the typed commands.
using System;
using System.Text;
using UnityEngine;

public static class Game
{
	// Every scene the scripts load, by name.
	static void RegisterScenes()
	{
		Engine.RegisterScene("scSplash", ScSplash.Build);
		Engine.RegisterScene("scRanking_N", ScRanking_N.Build);
		Engine.RegisterScene("scLoading", ScLoading.Build);
		Engine.RegisterScene("scStage01", ScStage01.Build);
		Engine.RegisterScene("scStage02", ScStage02.Build);
		Engine.RegisterScene("scStage03", ScStage03.Build);
		Engine.RegisterScene("scStage04", ScStage04.Build);
		Engine.RegisterScene("scPlayerRosy", ScPlayerRosy.Build);
		Engine.RegisterScene("scPlayerRyn", ScPlayerRyn.Build);
		Engine.RegisterScene("scPlayerRina", ScPlayerRina.Build);
		Engine.RegisterScene("scPlayerMax", ScPlayerMax.Build);
	}

	// A new start: a fresh engine, PlayerPrefs read again from their file, the first scene loaded.
	public static void Start()
	{
		Engine.Reset();
		PlayerPrefs.Reload();
		RegisterScenes();
		Engine.LoadNow("scSplash");
	}

	public static bool Running { get { return !Engine.quit; } }

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	public static void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Ceiling(seconds / Engine.STEP - 0.001))); }

	// NGUI hits only objects whose collider is enabled (an object without one is taken as the scene's button).
	static GameObject Target(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		else if (go.GetComponent<Collider>() != null && !go.GetComponent<Collider>().enabled) { Console.WriteLine(name + " is not clickable"); return null; }
		return go;
	}

	// NGUI's event camera: a click sends OnClick to the object's components, a press OnPress(true), a release OnPress(false).
	public static void Click(string name)
	{
		GameObject go = Target(name);
		if (go != null) Engine.SendToObject(go, "OnClick");
		Frames(1);
	}

	public static void Press(string name, bool pressed)
	{
		GameObject go = Target(name);
		if (go != null) Engine.SendToObject(go, "OnPress", pressed);
		Frames(1);
	}

	public static void Tap(float x, float y)
	{
		Input.Mouse(true, new Vector3(x, y, 0));
		Frames(1);
		Input.Mouse(false, new Vector3(x, y, 0));
		Frames(1);
	}

	public static void Key(KeyCode key)
	{
		Input.KeyDown(key);
		Frames(1);
		Input.KeyUp(key);
		Frames(1);
	}

	// The renderer's stand-in: the scene's name, then each active object with a widget or sprite, indented by hierarchy.
	public static string Screen()
	{
		StringBuilder text = new StringBuilder(Application.loadedLevelName + "\n");
		foreach (GameObject go in Engine.LiveObjects())
			if (go.transform.parent == null) Describe(go, 0, text);
		return text.ToString();
	}

	static void Describe(GameObject go, int depth, StringBuilder text)
	{
		if (!go.activeInHierarchy) return;
		string line = "";
		foreach (Component c in go.components)
		{
			if (c is UILabel) line += " text=\"" + ((UILabel)c).text + "\"";
			else if (c is UISprite) line += " sprite=" + ((UISprite)c).spriteName;
			else if (c is UISlider) line += " slider=" + ((UISlider)c).sliderValue.ToString("0.##");
			else if (c is UITexture || c is tk2dBaseSprite || c is tk2dTextMesh) line += " " + c.GetType().Name;
		}
		if (line != "") text.Append(new string(' ', depth * 2) + go.name + line + "\n");
		foreach (Transform child in go.transform.children.ToArray()) Describe(child.gameObject, line != "" ? depth + 1 : depth, text);
	}

	// One typed command; false when the host should end.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait": Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "click": Click(arg); break;
			case "press": Press(arg, true); break;
			case "release": Press(arg, false); break;
			case "tap":
				string[] xy = arg.Split(' ');
				Tap(float.Parse(xy[0]), float.Parse(xy[1]));
				break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
			case "screen": Console.Write(Screen()); Frames(1); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return Running;
	}

	public static void Main()
	{
		Start();
		string line;
		while (Running && (line = Console.ReadLine()) != null)
			if (!Run(line)) break;
		Engine.Quit();
	}
}
