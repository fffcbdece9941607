// Stand-in for the Unity engine (UnityEngine): Input (touches and keys that host/tests set; the mouse follows the first touch, as on a device).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Touch[] s_touches = new Touch[0];
		static HashSet<KeyCode> s_held = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_pendingDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_pendingUp = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_up = new HashSet<KeyCode>();

		// Driving API: the touches of the coming frames (kept until set again).
		public static void SetTouches(params Touch[] touches)
		{
			s_touches = touches ?? new Touch[0];
		}

		// Driving API: presses or releases a key; GetKeyDown/GetKeyUp see it during the next frame.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down == s_held.Contains(key))
				return;
			if (down)
			{
				s_held.Add(key);
				s_pendingDown.Add(key);
			}
			else
			{
				s_held.Remove(key);
				s_pendingUp.Add(key);
			}
		}

		internal static void NextFrame()
		{
			s_down = s_pendingDown;
			s_up = s_pendingUp;
			s_pendingDown = new HashSet<KeyCode>();
			s_pendingUp = new HashSet<KeyCode>();
		}

		internal static void Reset()
		{
			s_touches = new Touch[0];
			s_held.Clear();
			s_pendingDown.Clear();
			s_pendingUp.Clear();
			s_down.Clear();
			s_up.Clear();
		}

		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
		public static int touchCount { get { return s_touches.Length; } }

		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }

		// Unity simulates the left button with the first touch (Input.simulateMouseWithTouches).
		public static Vector3 mousePosition { get { return s_touches.Length > 0 ? new Vector3(s_touches[0].position.x, s_touches[0].position.y, 0f) : new Vector3(0f, 0f, 0f); } }
		public static bool GetMouseButton(int button) { return button == 0 && s_touches.Length > 0 && s_touches[0].phase != TouchPhase.Ended; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_touches.Length > 0 && s_touches[0].phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_touches.Length > 0 && s_touches[0].phase == TouchPhase.Ended; }
	}
}
