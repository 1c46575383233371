// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Drawing calls draw nothing; styles keep their values.
namespace UnityEngine {
	public class GUI {
		public static GUISkin skin { get; } = new GUISkin();
	}

	public sealed class GUISkin {
		public GUIStyle label { get; set; } = new GUIStyle();
	}

	public sealed class GUIStyle {
		public GUIStyle() { }

		public GUIStyle(GUIStyle other) {
			fontSize = other.fontSize;
		}

		public int fontSize { get; set; }
	}

	public sealed class GUILayoutOption {
		internal readonly float value;

		internal GUILayoutOption(float value) {
			this.value = value;
		}
	}

	public class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void FlexibleSpace() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }

		public static GUILayoutOption MinWidth(float minWidth) {
			return new GUILayoutOption(minWidth);
		}

		// Nobody drags it, so the value stays, kept within its range.
		public static float HorizontalScrollbar(float value, float size, float leftValue, float rightValue, params GUILayoutOption[] options) {
			return System.Math.Clamp(value, leftValue, System.Math.Max(leftValue, rightValue - size));
		}
	}
}
