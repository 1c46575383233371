// Stand-in for the Unity engine (UnityEngine): game time, advanced by a fixed step each Engine.Frame().
namespace UnityEngine {
	public sealed class Time {
		public const float FrameStep = 1f / 30;

		public static float time {
			get { return (float)(Engine.frame * (double)FrameStep); }
		}

		public static float deltaTime {
			get { return FrameStep; }
		}

		public static float unscaledDeltaTime {
			get { return FrameStep; }
		}

		// Game time too: frames are not tied to the wall clock.
		public static float realtimeSinceStartup {
			get { return time; }
		}
	}
}
