// Stand-in for the iTween plug-in: tweens of position, scale and shake over time, with delay and oncomplete callbacks.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuad, easeInQuad, easeOutQuart, easeInQuart }
	public enum LoopType { none }

	// One running tween: its kind ("move", "scaleto", "scaleby", "shake"), its arguments with lower-case keys,
	// and the points it passes (the start first); the start is read when the delay has passed, as iTween does.
	string kind;
	Hashtable args;
	float delay, time = 1f, elapsed;
	bool begun, done, local;
	Vector3[] points;
	Vector3 amount;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scaleto", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "scaleby", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = clean;
		tween.delay = tween.Float("delay", 0);
	}

	// Numbers arrive as int, float or double.
	float Float(string key, float fallback) { return args.Contains(key) ? System.Convert.ToSingle(args[key]) : fallback; }

	Vector3 Vec(string key)
	{
		Transform t = args[key] as Transform;
		return t != null ? t.position : (Vector3)args[key];
	}

	Vector3 Position
	{
		get { return local ? transform.localPosition : transform.position; }
		set { if (local) transform.localPosition = value; else transform.position = value; }
	}

	void Begin()
	{
		begun = true;
		// A new tween of the same kind replaces the one running on the object.
		foreach (Component c in gameObject.components.ToArray())
		{
			iTween other = c as iTween;
			if (other != null && other != this && other.kind == kind && other.begun && !other.done) { other.done = true; Destroy(other); }
		}
		local = args.Contains("islocal") && (bool)args["islocal"];
		Vector3 start = kind == "move" || kind == "shake" ? Position : transform.localScale;
		Vector3 end = start;
		string key = kind == "move" ? "position" : "scale";
		if (kind == "move" && args["path"] is Vector3[])
		{
			Vector3[] path = (Vector3[])args["path"];
			points = new Vector3[path.Length + 1];
			points[0] = start;
			path.CopyTo(points, 1);
		}
		else
		{
			if (kind == "scaleby")
			{
				Vector3 by = args.Contains("amount") ? Vec("amount") : Vector3.one;
				end = new Vector3(start.x * by.x * Float("x", 1), start.y * by.y * Float("y", 1), start.z * by.z * Float("z", 1));
			}
			else if (kind == "shake") amount = args.Contains("amount") ? Vec("amount") : new Vector3(Float("x", 0), Float("y", 0), Float("z", 0));
			else if (args.Contains(key)) end = Vec(key);
			else end = new Vector3(Float("x", start.x), Float("y", start.y), Float("z", start.z));
			points = new Vector3[] { start, kind == "shake" ? start : end };
		}
		time = Float("time", 1f);
		if (args.Contains("speed") && kind != "shake")
		{
			float length = 0;
			for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
			time = length / Float("speed", 1f);
		}
	}

	float Ease(float p)
	{
		object type = args["easetype"];
		EaseType ease;
		if (type is EaseType) ease = (EaseType)type;
		else if (!System.Enum.TryParse(type as string ?? "", true, out ease)) return p >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * p);	// iTween's default, easeOutExpo
		switch (ease)
		{
			case EaseType.easeInQuad: return p * p;
			case EaseType.easeInQuart: return p * p * p * p;
			case EaseType.easeOutQuart: return 1 - Mathf.Pow(1 - p, 4);
			case EaseType.easeInOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
			default: return p;
		}
	}

	// Moves or scales to the eased fraction p of the way; a path is followed point by point, each stretch taking an equal share.
	void Apply(float p)
	{
		if (kind == "shake")
		{
			Vector3 a = amount * (1 - p);
			Position = points[0] + (p < 1 ? new Vector3(Random.Range(-a.x, a.x), Random.Range(-a.y, a.y), Random.Range(-a.z, a.z)) : Vector3.zero);
			return;
		}
		int n = points.Length - 1;
		float f = Ease(p) * n;
		int i = System.Math.Max(0, System.Math.Min((int)f, n - 1));
		Vector3 v = points[i] + (points[i + 1] - points[i]) * (f - i);
		if (kind == "move") Position = v;
		else transform.localScale = v;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float p = time > 0 ? (elapsed - delay) / time : 1;
		if (p < 0.9999f) { Apply(p); return; }
		Apply(1);
		// looptype: the game passes none or "once", and either plays the tween once.
		done = true;
		Destroy(this);
		string callback = args["oncomplete"] as string;
		if (callback != null) Engine.SendToObject(gameObject, callback);
	}
}
