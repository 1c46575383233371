// Stand-in for the analytics service the game reports events to: it logs each event.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AnalyticsSdk {
	public static void LogEvent(string name, Dictionary<string, string> parameters) {
		Debug.Log("analytics " + name + " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
	}
}
