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
		typeof(App).GetField("initialised", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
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

	/// <summary>
	/// Starts the game server stand-in in this process, on a free port, over a copy of its data
	/// file, and points the GameServer setting at it.
	/// </summary>
	public GameServer StartServer() {
		Directory.CreateDirectory(Application.persistentDataPath);
		string data = Path.Combine(Application.persistentDataPath, "players.json");
		File.Copy(Path.Combine(AppContext.BaseDirectory, "GameServer.players.json"), data);
		GameServer server = new GameServer(data, 0);
		Set("GameServer=" + server.Url);
		return server;
	}

	/// <summary>
	/// A chat row made from its placeholder prefab, as the chat list (not in this fragment) makes
	/// its rows.
	/// </summary>
	public T AddRow<T>() where T : Component {
		return ((GameObject) Object.Instantiate(Resources.Load(typeof(T).Name))).GetComponent<T>();
	}

	public void Start(string scene, bool battleSelf) {
		Engine.RegisterScene("OfflineLogin", () => new GameObject("OfflineLogin").AddComponent<OfflineLogin>().BattleSelf = battleSelf);
		Application.LoadLevel(scene);
		RunUntilSettled();
	}

	/// <summary>
	/// Runs frames until no travel, loading screen or coroutine has been seen for a second of game
	/// time.
	/// </summary>
	public void RunUntilSettled() {
		int quiet = 0;
		// Frames take no real time, so a server's answer may need more than MaxFrames: up to 10 s.
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		for (int frame = 0; (frame < MaxFrames || clock.ElapsedMilliseconds < 10000) && quiet < 30 && !Application.HasQuit; frame++) {
			Engine.Frame();
			bool travelling = Session.Exists && Session.Instance.Scenes.Travelling;
			quiet = travelling || Transition.Transitioning || Engine.Coroutines > 0 ? 0 : quiet + 1;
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
		foreach (Component row in Find(typeof(ChatMessageItem)).Concat(Find(typeof(ChatAllianceRequestItem)))) {
			screen.AppendLine("chat row " + row.GetType().Name + Labels(row.gameObject) + string.Concat(row.GetComponentsInChildren<EmblemSymbol>().Select(e => " [emblem]")) + string.Concat(row.GetComponentsInChildren<ButtonSymbol>().Select(b => " [" + b.name + " " + b.State + "]")));
		}
		foreach (BaseContextMenuOverlay menu in Find(typeof(BaseContextMenuOverlay)).Where(m => m.transform.parent == RootUI.Instance.transform)) {
			screen.AppendLine("menu " + menu.GetType().Name + " at " + menu.transform.position.x + ", " + menu.transform.position.y);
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
		return string.Concat(go.GetComponentsInChildren<UILabel>().Where(l => !string.IsNullOrEmpty(l.text)).Select(l => " [" + l.name + ": " + l.text.TrimEnd('\n') + "]"));
	}
}
