// Stand-in for the Unity engine (UnityEngine): device facts, set by the host (defaults describe this machine).
using System;
using System.Runtime.InteropServices;

namespace UnityEngine {
	public sealed class SystemInfo {
		public static string deviceModel { get; set; } = Environment.MachineName;
		public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;
		public static int graphicsMemorySize { get; set; } = 1024;
		public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}
}
