// Stand-in for the audio middleware the game posts sound events to: nothing plays, each event is logged.
using UnityEngine;

public static class AudioEngine {
	public static void PostEvent(string name) {
		Debug.Log("[sound] " + name);
	}
}
