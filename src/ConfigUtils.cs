using com.torvinex.wolf.config;
using UnityEngine;

public static class ConfigUtils {
	// The value for this platform, else its "default", else the given default.
	public static T Resolve<T>(PlatformValue<T> value, T defaultValue) {
		T v;
		return value != null && (value.TryGetValue(Application.platform.ToString(), out v) || value.TryGetValue("default", out v)) ? v : defaultValue;
	}
}
