// Stand-in for the Unity engine (UnityEngine): saved settings, kept in memory for the process (Save keeps them there).
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public sealed class PlayerPrefs {
		// Values are stored with a type mark: "i:", "f:" or "s:".
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		static string Get(string key, char type) {
			return prefs.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null;
		}

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue = "") {
			return Get(key, 's') ?? defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			string v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value) {
			prefs[key] = "s:" + value;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) {
			prefs[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Save() {
		}

		internal static void Reset() {
			prefs = new Dictionary<string, string>();
		}
	}
}
