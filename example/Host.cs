using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text;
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
	/// to PlayerPrefs (numbers as ints).
	/// </summary>
	public void Set(string setting) {
		string key = setting.Substring(0, setting.IndexOf('='));
		string value = setting.Substring(key.Length + 1);
		int number;
		if (key == "deviceModel") {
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
			// The XP sequence after a battle plays while it is the top dialog.
			bool travelling = Session.Exists && Session.Instance.Scenes.Travelling || RootUI.Exists && RootUI.Instance.Dialogs.LastOrDefault() is PostBattleXPDialog;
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
	/// on the live component of that type, or a static method of it.
	/// </summary>
	public void Tap(string tap) {
		string[] parts = tap.Split(new[] { ':' }, 2);
		string typeName = parts[0].Substring(0, parts[0].LastIndexOf('.'));
		string methodName = parts[0].Substring(typeName.Length + 1);
		Type type = typeof(Main).Assembly.GetTypes().First(t => t.Name == typeName);
		object[] args = parts.Length > 1 ? new object[] { parts[1] } : new object[0];
		MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
		object target = method.IsStatic ? null : Find(type).Last();
		output("tap " + tap);
		method.Invoke(target, args);
		RunUntilSettled();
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
		return string.Concat(go.GetComponentsInChildren<UILabel>().Where(l => !string.IsNullOrEmpty(l.text)).Select(l => " [" + l.name + ": " + l.text + "]"))
			+ string.Concat(go.GetComponentsInChildren<ButtonSymbol>(true).Select(b => " [" + b.name + (!b.gameObject.activeSelf ? " hidden" : !b.enabled ? " disabled" : "") + "]"));
	}
}
