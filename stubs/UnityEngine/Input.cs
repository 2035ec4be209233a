// Stand-in for UnityEngine's Input: the host sets the mouse, one touch and the keys; a key or a press lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, A, D, E, Q, KeypadEnter }
	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		internal TouchPhase touchPhase;
		internal Vector2 touchPosition;
		public TouchPhase phase { get { return touchPhase; } }
		public Vector2 position { get { return touchPosition; } }
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouse, mouseDown;
		static Vector3 mouse_position;

		internal static void Reset()
		{
			down.Clear(); up.Clear();
			mouse = mouseDown = false;
		}

		// Host side: a key goes down this frame (and up the next), the mouse button goes down or up at a screen point.
		internal static void KeyDown(KeyCode key) { down.Add(key); }
		internal static void KeyUp(KeyCode key) { up.Add(key); }
		internal static void Mouse(bool pressed, Vector3 position)
		{
			mouseDown = pressed && !mouse;
			mouse = pressed;
			mouse_position = position;
		}

		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			mouseDown = false;
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mouse_position; } }
		public static int touchCount { get { return mouse ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			Touch t = new Touch();
			t.touchPhase = mouseDown ? TouchPhase.Began : TouchPhase.Stationary;
			t.touchPosition = new Vector2(mouse_position.x, mouse_position.y);
			return t;
		}
		public static Touch[] touches { get { return mouse ? new Touch[] { GetTouch(0) } : new Touch[0]; } }
	}
}
