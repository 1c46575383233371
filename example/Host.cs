using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Globalization;
using raksha;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part that Unity plays for the game: the scenes, the device, frames, taps, and what
/// is on screen.
/// </summary>
public class Host {
	public const int MaxFrames = 20000;

	readonly Action<string> output;
	string lastTransition = "";

	public Host(Action<string> output) {
		this.output = output;
		Engine.Reset();
		// A new process: fresh device storage and the game's statics as the runtime first sets them.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid());
		typeof(Main).GetField("triedLogInBefore", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(SceneTransitions).GetField("worldLoadedThisSessionYet", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Engine.RegisterScene("Main", () => new GameObject("Main").AddComponent<Main>());
	}

	/// <summary>
	/// Device settings as Key=Value: deviceModel and systemMemorySize set the device, the rest go
	/// to PlayerPrefs (numbers as ints). Type.field=json is a serialized value of that type's prefab,
	/// as the prefab's data would hold it.
	/// </summary>
	public void Set(string setting) {
		string key = setting.Substring(0, setting.IndexOf('='));
		string value = setting.Substring(key.Length + 1);
		int number;
		if (key.Contains('.')) {
			Type type = GameType(key.Substring(0, key.IndexOf('.')));
			FieldInfo field = type.GetField(key.Substring(key.IndexOf('.') + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			field.SetValue(((GameObject) Resources.Load(type.Name)).GetComponent(type), Arg(value, field.FieldType));
		} else if (key == "deviceModel") {
			SystemInfo.deviceModel = value;
		} else if (key == "systemMemorySize") {
			SystemInfo.systemMemorySize = int.Parse(value);
		} else if (int.TryParse(value, out number)) {
			PlayerPrefs.SetInt(key, number);
		} else {
			PlayerPrefs.SetString(key, value);
		}
	}

	public void Start(string scene, bool battleSelf) {
		Engine.RegisterScene("OfflineLogin", () => new GameObject("OfflineLogin").AddComponent<OfflineLogin>().BattleSelf = battleSelf);
		Application.LoadLevel(scene);
		RunUntilSettled();
	}

	/// <summary>
	/// Runs frames until no travel or loading screen has been seen for a second of game time.
	/// </summary>
	public void RunUntilSettled() {
		int quiet = 0;
		for (int frame = 0; frame < MaxFrames && quiet < 30 && !Application.HasQuit; frame++) {
			Engine.Frame();
			bool travelling = Session.Exists && Session.Instance.Scenes.Travelling;
			quiet = travelling || Transition.Transitioning ? 0 : quiet + 1;
			string transition = Transition.Transitioning ? "loading " + Transition.Type + " " + Transition.State + " '" + Transition.Text + "' " + StringUtils.Percent(Transition.Progress) : "";
			if (transition != lastTransition && transition != "") {
				output(transition);
			}
			lastTransition = transition;
		}
	}

	/// <summary>
	/// Calls a public method, as a button's binding would: "Type.Method" or "Type.Method:argument"
	/// on the live component of that type (its prefab shown first when none is), or a static method
	/// of it; "Type.Property...Method:a,b" calls it on what the static property path leads to.
	/// Arguments are converted to the parameters' types (enum names, numbers, null, JSON).
	/// </summary>
	public void Tap(string tap) {
		string[] parts = tap.Split(new[] { ':' }, 2);
		string[] path = parts[0].Split('.');
		Type type = GameType(path[0]);
		object target = null;
		for (int i = 1; i < path.Length - 1; i++) {
			PropertyInfo property = type.GetProperty(path[i]);
			target = property.GetValue(target);
			type = property.PropertyType;
		}
		string[] values = parts.Length > 1 ? parts[1].Split(',') : new string[0];
		MethodInfo method = type.GetMethods().First(m => m.Name == path[path.Length - 1] && (m.GetParameters().Length == values.Length || m.GetParameters().Length == 1 && parts.Length > 1));
		ParameterInfo[] ps = method.GetParameters();
		object[] args = ps.Select((p, i) => Arg(ps.Length == 1 ? parts[1] : values[i], p.ParameterType)).ToArray();
		if (!method.IsStatic && target == null) {
			target = Find(type).LastOrDefault() ?? ShowPrefab(type);
		}
		output("tap " + tap);
		method.Invoke(target, args);
		RunUntilSettled();
	}

	static Type GameType(string name) {
		return typeof(Main).Assembly.GetTypes().First(t => t.Name == name);
	}

	static object Arg(string value, Type type) {
		if (type == typeof(string) || value == "null") {
			return value == "null" ? null : value;
		}
		if (type.IsEnum) {
			return Enum.Parse(type, value);
		}
		return type.IsPrimitive ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : JsonSerializer.Deserialize(value, type, new JsonSerializerOptions { IncludeFields = true });
	}

	// Shows the prefab of a screen part in the top dialog (else on the UI root), as that screen would.
	Component ShowPrefab(Type type) {
		GameObject shown = (GameObject) Object.Instantiate(Resources.Load(type.Name));
		BaseDialog top = RootUI.Instance.Dialogs.LastOrDefault();
		shown.transform.SetParent(top ? top.transform : RootUI.Instance.transform);
		RunUntilSettled();
		return shown.GetComponent(type);
	}

	static IEnumerable<Component> Find(Type type) {
		return Object.FindObjectsOfType<Component>().Where(type.IsInstanceOfType);
	}

	public string Screen() {
		StringBuilder screen = new StringBuilder();
		if (Application.HasQuit) {
			screen.AppendLine("the game has quit");
		}
		if (Transition.Transitioning) {
			screen.AppendLine("loading screen: '" + Transition.Text + "' " + StringUtils.Percent(Transition.Progress));
		}
		if (RootUI.Exists) {
			foreach (BaseDialog dialog in RootUI.Instance.Dialogs) {
				screen.AppendLine("dialog " + dialog.GetType().Name + Labels(dialog.gameObject));
			}
		}
		if (CanvasHud.Current) {
			screen.AppendLine("hud" + Labels(CanvasHud.Current.gameObject) + " [tooltip: " + CanvasHud.Current.PlayerHud.InternalTooltip.Text + "]");
			screen.AppendLine("device: language " + DeviceSettings.Language + ", music " + StringUtils.Percent(DeviceSettings.MusicVolume) + ", sfx " + StringUtils.Percent(DeviceSettings.SfxVolume));
		}
		if (WorldView.Current) {
			screen.AppendLine("world: " + WorldView.Current.World.Setup);
			BattleWorldSetup battle = WorldView.Current.World.Setup as BattleWorldSetup;
			if (battle != null) {
				screen.AppendLine("battle intro: " + battle.BattleIntro + ", rewards: " + string.Join(", ", battle.Rewards.Select(r => RakshaJson.Serialize(r))));
			}
		}
		return screen.ToString();
	}

	static string Labels(GameObject go) {
		return string.Concat(go.GetComponentsInChildren<UILabel>().Where(l => !string.IsNullOrEmpty(l.text)).Select(l => " [" + l.name + ": " + l.text + "]"));
	}
}
