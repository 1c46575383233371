using UnityEngine;

/// <summary>
/// The credentials this device logs in with, kept in PlayerPrefs.
/// </summary>
public class AuthSettings {
	public string Cinta { get; set; } = PlayerPrefs.GetString("AuthSettings.Cinta", string.Empty);

	public void Save() {
		PlayerPrefs.SetString("AuthSettings.Cinta", Cinta);
		PlayerPrefs.Save();
	}

	public void Clear() {
		Cinta = string.Empty;
	}
}
