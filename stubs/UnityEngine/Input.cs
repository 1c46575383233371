// Stand-in for the Unity engine (UnityEngine): input as set by the host; a release shows for the next frame only.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape = 27 }

	public sealed class Input {
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static readonly bool[] held = new bool[3], up = new bool[3];

		public static bool GetKeyUp(KeyCode key) {
			return released.Contains(key);
		}

		public static bool GetMouseButton(int button) {
			return held[button];
		}

		public static bool GetMouseButtonUp(int button) {
			return up[button];
		}

		// Host: a key pressed and released; GetKeyUp is true during the next frame.
		public static void PressKey(KeyCode key) {
			released.Add(key);
		}

		// Host: hold or release a mouse button (0 left, 1 right, 2 middle); a release shows in GetMouseButtonUp next frame.
		public static void SetMouseButton(int button, bool down) {
			if (held[button] && !down) up[button] = true;
			held[button] = down;
		}

		internal static void EndFrame() {
			released.Clear();
			Array.Clear(up, 0, up.Length);
		}

		internal static void Reset() {
			EndFrame();
			Array.Clear(held, 0, held.Length);
		}
	}
}
