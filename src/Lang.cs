using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The language strings, read from Resources/Strings/&lt;language&gt;. Text may hold [Param] places
/// that the given parameters fill.
/// </summary>
public static class Lang {
	static Dictionary<string, string> strings = new Dictionary<string, string>();

	public static void Load(string language) {
		TextAsset asset = (TextAsset) (Resources.Load("Strings/" + language) ?? Resources.Load("Strings/en"));
		strings = JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text);
	}

	public static string Tran(string key) {
		return Tran(key, key);
	}

	public static string Tran(string key, string paramName, string paramValue, string defaultText) {
		return Tran(key, new Dictionary<string, string> { { paramName, paramValue } }, defaultText);
	}

	public static string Tran(string key, string defaultText) {
		string text;
		return strings.TryGetValue(key, out text) ? text : defaultText;
	}

	public static string Tran(string key, Dictionary<string, string> parameters, string defaultText) {
		string text = Tran(key, defaultText);
		foreach (KeyValuePair<string, string> parameter in parameters) {
			text = text.Replace("[" + parameter.Key + "]", parameter.Value);
		}
		return text;
	}
}
