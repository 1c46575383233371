using UnityEngine;

/// <summary>
/// Facts about this device, read once at start.
/// </summary>
public static class WolfDevice {
	const int LowMemoryMegabytes = 1024;

	static string model;

	public static bool IsLowMemory { get; private set; }

	public static void PreloadInit() {
		model = SystemInfo.deviceModel;
		IsLowMemory = SystemInfo.systemMemorySize < LowMemoryMegabytes;
	}

	public static bool IsUnsupported() {
		return System.Array.IndexOf(Config.Shared.unsupportedDevices, model) >= 0;
	}
}
