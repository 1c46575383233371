using System;
using System.Collections;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The connection to the game server of the environment in use.
/// </summary>
public class NetworkManager {
	public AuthSettings AuthSettings { get; } = new AuthSettings();

	/// <summary>
	/// Logs in with the saved credentials, or as a new player when there are none, and hands on
	/// the player's profile. The credentials the server answers are saved.
	/// </summary>
	public IEnumerator Login(Action<string> onProfile, Action<string> onError) {
		WWW www = new WWW(EnvironmentPrefs.ServerUrl + "/login?cinta=" + WWW.EscapeURL(AuthSettings.Cinta));
		yield return www;
		if (www.error != null) {
			onError(www.error);
			yield break;
		}
		using (JsonDocument answer = JsonDocument.Parse(www.text)) {
			AuthSettings.Cinta = answer.RootElement.GetProperty("cinta").GetString();
			AuthSettings.Save();
			ServerTime.Instance.Sync(answer.RootElement.GetProperty("time").GetInt64());
			onProfile(answer.RootElement.GetProperty("profile").GetRawText());
		}
	}

	/// <summary>
	/// Asks the server (path with its query) and hands on the answer; a failure shows its error.
	/// </summary>
	public IEnumerator Get(string path, Action<string> onAnswer) {
		WWW www = new WWW(EnvironmentPrefs.ServerUrl + path);
		yield return www;
		if (www.error != null) {
			BasicDialog.Show(Lang.Tran("error-comms", "The game server did not answer") + ": " + www.error);
		} else {
			onAnswer(www.text);
		}
	}
}
