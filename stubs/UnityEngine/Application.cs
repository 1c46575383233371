// Stand-in for the Unity engine (UnityEngine): the running app. Scene loads happen at the start of the next Engine.Frame().
using System;
using System.IO;

namespace UnityEngine {
	public enum SystemLanguage { English, French, German, Japanese }

	public enum RuntimePlatform { Android }

	public sealed class Application {
		// Host: the platform the game runs on; an Android device unless set.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		// Host: set once Quit() was called.
		public static bool HasQuit { get; internal set; }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistent");

		public static void Quit() {
			HasQuit = true;
			Debug.Log("Application.Quit");
		}

		public static void LoadLevel(string name) {
			Engine.RequestLoad(name);
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.RequestLoad(name);
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
		}
	}
}
