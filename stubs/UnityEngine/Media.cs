// Stand-in for UnityEngine's animation, audio, renderers, materials, textures, particles, Resources, GUI and attributes: they keep the state the scripts read back.
using System;
using System.Collections.Generic;
using ClipEvent = (string clip, float time, string function, object arg);

namespace UnityEngine
{
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }

	public class AnimationState
	{
		// A clip that no art gives a length plays for this long.
		internal const float CLIP_TIME = 0.5f;
		internal AnimationState(string name, float length = CLIP_TIME) { this.name = name; clipLength = length; }
		internal string name;
		float clipLength;
		public float length { get { return clipLength; } }
		public float speed = 1f;
		public float normalizedSpeed { get { return speed / length; } set { speed = value * length; } }
	}

	public class AnimationEvent { }

	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		internal string clipName;
		internal bool isPlaying;
		float clipTime;
		// Each object its own states (a clone's speeds stay its own: Instantiate leaves readonly fields alone).
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// What the clip assets would carry, registered by the scene builders: events (function set) and lengths (function
		// null, the length in time). A clip name registered matches every clip it begins, so "st2_p" serves st2_p01..st2_p20.
		// Instantiate copies the list (its records are immutable), so a clone's registrations stay its own.
		List<ClipEvent> clips = new List<ClipEvent>();

		internal void AddEvent(string clip, float time, string function, object arg = null) { clips.Add((clip, time, function, arg)); }
		internal void SetLength(string clip, float length) { clips.Add((clip, length, null, null)); }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
				{
					state = new AnimationState(name);
					foreach (ClipEvent c in clips)
						if (c.function == null && name.StartsWith(c.clip)) state = new AnimationState(name, c.time);
					states[name] = state;
				}
				return state;
			}
		}

		public bool Play(string animation)
		{
			clipName = animation;
			isPlaying = true;
			clipTime = 0;
			return true;
		}
		public bool CrossFade(string animation) { return Play(animation); }
		public void Stop() { isPlaying = false; }
		public void Stop(string name) { if (clipName == name) isPlaying = false; }
		public bool IsPlaying(string name) { return isPlaying && clipName == name; }

		// An event fires once a play, when the clip's time passes it (or reaches it at the clip's end), to the object's
		// components, as SendMessage; one that plays a clip ends the events of this play.
		void Update()
		{
			if (!isPlaying) return;
			string clip = clipName;
			float from = clipTime;
			float to = clipTime += Time.deltaTime * this[clip].speed;
			if (to >= this[clip].length) isPlaying = false;
			foreach (ClipEvent e in clips.ToArray())
			{
				if (e.function == null || !clip.StartsWith(e.clip) || e.time < from || e.time > to || e.time == to && isPlaying) continue;
				if (e.arg == null) Engine.SendToObject(gameObject, e.function);
				else Engine.SendToObject(gameObject, e.function, e.arg);
				if (clipName != clip || clipTime != to) return;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		internal bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float startWidth = 1f;
		public float endWidth = 1f;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AssetBundle : Object { public void Unload(bool unloadAllLoadedObjects) { } }

	public class ParticleEmitter : Component { public bool emit = true; }
	public class ParticleSystem : Component { public float startSize = 1f; }

	public static class Resources
	{
		// No art here: every load answers a blank texture.
		public static Object Load(string path) { return new Texture2D { name = path }; }
	}

	public class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}
}
