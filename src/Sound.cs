/// <summary>
/// The game's sound: events posted to the audio engine.
/// </summary>
public static class Sound {
	public static void PostEvent(string name) {
		AudioEngine.PostEvent(name);
	}
}
