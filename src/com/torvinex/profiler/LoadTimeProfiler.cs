/*
 * Each name maps to a running stopwatch. Ending a name logs its time and then forgets it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Logger = com.torvinex.logging.Logger;

namespace com.torvinex.profiler {
	/// <summary>
	/// Times named loads and logs how long each took.
	/// </summary>
	public static class LoadTimeProfiler {
		static readonly Dictionary<string, Stopwatch> records = new Dictionary<string, Stopwatch>();

		public static void StartAnalyticRecord(string name) {
			// Starting a name again replaces its watch, so the time counts from the latest start.
			records[name] = Stopwatch.StartNew();
		}

		public static void EndAnalyticRecord(string name) {
			Stopwatch watch;
			// An unknown or already-ended name logs nothing.
			if (records.TryGetValue(name, out watch)) {
				records.Remove(name);
				Logger.LogCh("profiler", name + " took " + watch.ElapsedMilliseconds + " ms");
			}
		}
	}
}
