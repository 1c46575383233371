// Stand-in for the Unity engine (UnityEngine): the device screen; the host sets its size.
namespace UnityEngine {
	public enum ScreenOrientation { AutoRotation = 5 }

	public sealed class Screen {
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.AutoRotation;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
	}
}
