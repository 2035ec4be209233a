// Stand-in for the engine's player loop: frames, messages, coroutines, Invoke, Destroy, Instantiate and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		/// <summary>
		/// Every frame here lasts a fixed 1/30 s of game time, scaled by timeScale, whereas Unity's
		/// frame length varies.
		/// </summary>
		internal const float STEP = 1f / 30f;
		internal static float time, deltaTime, realtime, timeScale = 1f;
		internal static int frameCount;
		internal static bool quit;
		internal static int errorCount;
		internal static int building;
		internal static string loadedLevel = "";

		static List<GameObject> objects = new List<GameObject>();
		static List<GameObject> built = new List<GameObject>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public float until; public int minFrame; }
		class Pending { public MonoBehaviour owner; public string method; public float at; public int minFrame; }
		static List<Routine> routines = new List<Routine>();
		static List<Pending> invokes = new List<Pending>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<AsyncOperation> loads = new List<AsyncOperation>();

		// Clears every object, scene builder, timer and pending call (the host starts with it; tests between cases).
		internal static void Reset()
		{
			foreach (GameObject go in objects) MarkDestroyed(go);
			objects.Clear(); built.Clear(); builders.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
			time = deltaTime = realtime = 0; timeScale = 1f; frameCount = 0; quit = false; errorCount = 0; building = 0; loadedLevel = "";
			Input.Reset();
			Physics.Reset();
		}

		internal static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (building > 0) built.Add(go);
		}

		internal static List<GameObject> LiveObjects()
		{
			objects.RemoveAll(o => o.destroyed);
			return new List<GameObject>(objects);
		}

		internal static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && !b.destroyed) list.Add(b);
					}
			return list;
		}

		// ---- messages ----
		static MethodInfo Method(Type type, string name, int argc)
		{
			string key = type.FullName + ":" + name + ":" + argc;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length == argc) { m = candidate; break; }
			methods[key] = m;
			return m;
		}

		// Calls a message method by name (any access level); a returned IEnumerator runs as a coroutine.
		internal static bool Send(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null || c.destroyed) return false;
			try
			{
				object result = m.Invoke(c, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, routine);
			}
			catch (TargetInvocationException e) { LogException(c, name, e.InnerException); }
			return true;
		}

		internal static void LogException(Object where, string name, Exception e)
		{
			errorCount++;
			Debug.LogError(e.GetType().Name + " in " + where.GetType().Name + "." + name + " (" + where.name + "): " + e.Message + "\n" + e.StackTrace);
		}

		// Sends a message to every component of one object, as SendMessage does.
		internal static void SendToObject(GameObject go, string name, params object[] args)
		{
			// A message that no component handles is ignored here, whereas Unity's SendMessage
			// logs an error for it by default.
			foreach (Component c in go.components.ToArray()) Send(c, name, args);
		}

		internal static void SendToAll(string name, params object[] args)
		{
			foreach (Behaviour b in Behaviours()) Send(b, name, args);
		}

		// ---- activation ----
		internal static void Activate(GameObject go)
		{
			if (building > 0 || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed || !go.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
				if (b.isEnabled && !b.destroyed && go.activeInHierarchy) Send(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.go);
		}

		internal static void Deactivate(GameObject go)
		{
			// Only stops the coroutines of inactive objects; Unity also sends OnDisable, which
			// this method does not send.
			routines.RemoveAll(r => !r.owner.go.activeInHierarchy);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (c is Behaviour && go.activeInHierarchy && building == 0)
			{
				Behaviour b = (Behaviour)c;
				b.awoken = true;
				Send(b, "Awake");
				if (b.isEnabled) Send(b, "OnEnable");
			}
			return c;
		}

		internal static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in LiveObjects())
			{
				if (go.objName != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parentTr;
					if (t == null || t.go.objName != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.parentTr == null)) return go;
			}
			return null;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			Routine r = new Routine { owner = owner, it = it };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Advance(Routine r)
		{
			bool more;
			try { more = r.it.MoveNext(); }
			catch (Exception e) { LogException(r.owner, "coroutine", e); return false; }
			if (!more) return false;
			r.wait = r.it.Current;
			r.minFrame = frameCount + 1;
			WaitForSeconds w = r.wait as WaitForSeconds;
			if (w != null) r.until = time + w.seconds;
			return true;
		}

		static bool Ready(Routine r, bool endOfFrame)
		{
			if (r.wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || frameCount < r.minFrame) return false;
			if (r.wait is WaitForSeconds) return time >= r.until;
			WWW www = r.wait as WWW;
			if (www != null) return www.isDone;
			AsyncOperation op = r.wait as AsyncOperation;
			if (op != null) return op.isDone;
			return true;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { routines.Remove(r); continue; }
				if (!Ready(r, endOfFrame)) continue;
				if (!Advance(r)) routines.Remove(r);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Pending { owner = owner, method = method, at = time + delay, minFrame = frameCount + 1 });
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Exists(p => p.owner == owner && p.method == method);
		}

		// ---- Destroy and Instantiate ----
		internal static void Destroy(Object obj, float delay)
		{
			if (Object.IsNull(obj)) return;
			destroys.Add(new KeyValuePair<Object, float>(obj, time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parentTr != null) go.transform.parentTr.children.Remove(go.transform);
				// No OnDisable or OnDestroy message is sent here, unlike Unity.
				MarkDestroyed(go);
				routines.RemoveAll(r => r.owner.destroyed);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform) { DestroyNow(c.go); return; }
				c.go.components.Remove(c);
				c.destroyed = true;
				routines.RemoveAll(r => r.owner.destroyed);
				return;
			}
			obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.go);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject source = comp != null ? comp.go : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(source, map);
			clone.objName = source.objName + "(Clone)";
			clone.transform.localPos = position ?? source.transform.position;
			clone.transform.localRot = position.HasValue ? rotation : source.transform.rotation;
			clone.transform.localScl = source.transform.localScl;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			if (building == 0) Activate(clone);
			return comp != null ? map[comp] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.objName);
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.tagName = source.tagName;
			clone.activeFlag = source.activeFlag;
			clone.transform.localPos = source.transform.localPos;
			clone.transform.localRot = source.transform.localRot;
			clone.transform.localScl = source.transform.localScl;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = clone;
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)copy).isEnabled = b.isEnabled;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				if (child.go.destroyed) continue;
				GameObject childClone = CloneTree(child.go, map);
				childClone.transform.parentTr = clone.transform;
				clone.transform.children.Add(childClone.transform);
			}
			return clone;
		}

		// Copies what Unity serializes: every field of the stand-ins' own types, and the public or [SerializeField]
		// fields of the game's scripts; references into the copied hierarchy point at the copies.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Assembly stubs = typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = t.Assembly == stubs || (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
					if (serialized && !f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null) { Object copy; return map.TryGetValue(o, out copy) ? copy : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// ---- scenes ----
		internal static void QueueLoad(AsyncOperation op) { loads.Add(op); }

		static void Load(string scene, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in LiveObjects())
					if (go.transform.parentTr == null && !go.dontDestroy) DestroyNow(go);
				loadedLevel = scene;
				invokes.RemoveAll(p => p.owner.destroyed);
				destroys.RemoveAll(d => Object.IsNull(d.Key));
			}
			Action builder;
			if (!builders.TryGetValue(scene, out builder)) { Debug.LogError("No scene builder for " + scene); return; }
			building++;
			try { builder(); }
			finally { building--; }
			List<GameObject> roots = new List<GameObject>(built);
			built.Clear();
			foreach (GameObject go in roots)
				if (go.transform.parentTr == null) Activate(go);
		}

		// Loads a scene at once (the host's first scene, and tests).
		internal static void LoadNow(string scene) { Load(scene, false); }

		static void RunLoads()
		{
			foreach (AsyncOperation op in loads.ToArray())
			{
				// Progress climbs 0.3 a frame, so 0 becomes 0.3, then 0.6, then 0.9, and the scene
				// loads on that third frame if activation is allowed; LoadLevel starts at 0.9 and
				// loads on the next frame. Unity's progress follows the actual loading.
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					loads.Remove(op);
					Load(op.scene, op.additive);
					op.progress = 1f;
					op.done = true;
				}
			}
		}

		// ---- the frame ----
		internal static void Frame()
		{
			frameCount++;
			// Real time also advances by the fixed step rather than by the wall clock, so
			// realtimeSinceStartup counts frames, unlike Unity.
			realtime += STEP;
			deltaTime = STEP * timeScale;
			time += deltaTime;

			List<Behaviour> all = Behaviours();
			foreach (Behaviour b in all)
				if (!b.started && b.isEnabled && !b.destroyed && b.go.activeInHierarchy) { b.started = true; Send(b, "Start"); }
			// Physics steps exactly once per frame here; Unity steps it at its own fixed interval,
			// which can be zero or several times a frame.
			Physics.Simulate();
			foreach (Behaviour b in all)
				if (b.started && b.isEnabled && !b.destroyed && b.go.activeInHierarchy) Send(b, "Update");
			foreach (Pending p in invokes.ToArray())
				if (time >= p.at && frameCount >= p.minFrame)
				{
					invokes.Remove(p);
					if (!p.owner.destroyed) Send(p.owner, p.method);
				}
			RunRoutines(false);
			foreach (Behaviour b in Behaviours())
				if (b.started && b.isEnabled) Send(b, "LateUpdate");
			RunRoutines(true);
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (time >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }
			RunLoads();
			Input.EndFrame();
		}

		internal static void Quit()
		{
			if (quit) return;
			SendToAll("OnApplicationQuit");
			PlayerPrefs.Save();
			quit = true;
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
		public static float realtimeSinceStartup { get { return Engine.realtime; } }
	}
}
