using System.Collections.Generic;

namespace com.torvinex.wolf.config {
	/// <summary>
	/// A config value per platform (RuntimePlatform name), with "default" for the others; read through ConfigUtils.Resolve.
	/// </summary>
	public class PlatformValue<T> : Dictionary<string, T> {
	}
}
