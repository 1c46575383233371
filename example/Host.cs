using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text;
using com.torvinex.wolf.config;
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
		typeof(App).GetField("initialised", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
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
		Type type = typeof(Main).Assembly.GetTypes().FirstOrDefault(t => key.StartsWith(t.Name + ".") && typeof(Component).IsAssignableFrom(t));
		if (type != null) {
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
		for (int frame = 0; frame < MaxFrames && quiet < 30 && !Application.HasQuit; frame++) {
			Engine.Frame();
			// The XP sequence after a battle plays while it is the top dialog.
			bool travelling = Session.Exists && Session.Instance.Scenes.Travelling || RootUI.Exists && RootUI.Instance.Dialogs.LastOrDefault() is PostBattleXPDialog;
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
	/// on the live component of that type (its prefab shown first when none is), or a static method
	/// of it; "Type.Property...Method:a,b" calls it on what the static property path leads to.
	/// Arguments are converted to the parameters' types (enum names, numbers, null, JSON). "@text" at
	/// the end taps the component showing that label text. A building panel not on screen is made from
	/// its placeholder prefab, as a tap on the building would open it, and its argument names the
	/// building (below); a part of the profile (e.g. PlayerTroops) is the session's.
	/// </summary>
	public void Tap(string tap) {
		string[] at = tap.Split('@');
		string[] parts = at[0].Split(new[] { ':' }, 2);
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
			target = at.Length > 1 ? Find(type).Last(c => (Labels(c.gameObject) + Sprites(c.gameObject)).Contains(": " + at[1] + "]")) : Target(type);
		}
		output("tap " + tap);
		method.Invoke(target, args);
		RunUntilSettled();
	}

	object Target(Type type) {
		if (!typeof(Component).IsAssignableFrom(type)) {
			return typeof(UserProfile).GetProperties().First(p => p.PropertyType == type).GetValue(Session.Instance.Profile);
		}
		Component live = Find(type).LastOrDefault();
		if (live) {
			return live;
		}
		if (!typeof(CanvasContextBase).IsAssignableFrom(type)) {
			return ShowPrefab(type);
		}
		CanvasContextBase panel = ((GameObject) Object.Instantiate(Resources.Load(type.Name))).GetComponent<CanvasContextBase>();
		panel.Ended += () => Object.Destroy(panel.gameObject);
		return panel;
	}

	/// <summary>
	/// A building of the config by id; "id:building" or "id:upgrading" while that work has an hour to go.
	/// </summary>
	public static TileEntity Building(string arg) {
		string[] parts = arg.Split(':');
		long end = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime()) + 3600;
		return new TileEntity(Config.Shared.GetBuildingById(parts[0]), new EntityBuilding(parts.Length > 1 ? end : 0, arg.EndsWith(":upgrading")));
	}

	static Type GameType(string name) {
		return typeof(Main).Assembly.GetTypes().First(t => t.Name == name);
	}

	static object Arg(string value, Type type) {
		if (type == typeof(TileEntity)) {
			return Building(value);
		}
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
				foreach (SAPooledUITable table in dialog.GetComponentsInChildren<SAPooledUITable>()) {
					screen.AppendLine("  table scrolled to " + table.ScrollView.transform.localPosition.y);
					Transform t = table.transform;
					foreach (Transform row in Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(r => r.gameObject.activeSelf && r.name.All(char.IsDigit)).OrderBy(r => int.Parse(r.name))) {
						screen.AppendLine("  row " + row.name + ":" + Labels(row.gameObject));
					}
				}
			}
		}
		foreach (Component panel in Find(typeof(CanvasContextBase))) {
			string hidden = string.Concat(panel.GetComponentsInChildren<Transform>(true).Where(t => !t.gameObject.activeSelf).Select(t => " [" + t.name + " hidden]"));
			screen.AppendLine("panel " + panel.GetType().Name + Labels(panel.gameObject) + hidden);
		}
		if (CanvasHud.Current) {
			screen.AppendLine("hud" + Labels(CanvasHud.Current.gameObject) + " [tooltip: " + CanvasHud.Current.PlayerHud.InternalTooltip.Text + "]");
			screen.AppendLine("device: language " + DeviceSettings.Language + ", music " + StringUtils.Percent(DeviceSettings.MusicVolume) + ", sfx " + StringUtils.Percent(DeviceSettings.SfxVolume)
				+ (FontReplacementSet.Current ? ", fonts " + FontReplacementSet.Current.name : ""));
		}
		foreach (SettingsLanguageFlag flag in Find(typeof(SettingsLanguageFlag)).Where(f => f.transform.parent.GetComponent<UIGrid>())) {
			screen.AppendLine("language flag" + Sprites(flag.gameObject) + (flag.GetComponentsInChildren<Transform>(true).First(t => t.name == "selectedIcon").gameObject.activeSelf ? " selected" : ""));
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

	// The sprites that show an image, for a tap on a button that has no text.
	static string Sprites(GameObject go) {
		return string.Concat(go.GetComponentsInChildren<UISprite>().Where(s => !string.IsNullOrEmpty(s.spriteName)).Select(s => " [" + s.name + ": " + s.spriteName + "]"));
	}

	// The labels with text, but for the rows of tables, which are listed apart.
	static string Labels(GameObject go) {
		IEnumerable<UILabel> rows = go.GetComponentsInChildren<SAPooledUITable>().SelectMany(t => t.GetComponentsInChildren<UILabel>());
		return string.Concat(go.GetComponentsInChildren<UILabel>().Except(rows).Where(l => !string.IsNullOrEmpty(l.text)).Select(l => " [" + l.name + ": " + l.text.TrimEnd('\n') + "]"))
			+ string.Concat(go.GetComponentsInChildren<ButtonSymbol>(true).Select(b => " [" + b.name + (!b.gameObject.activeSelf ? " hidden" : !b.Enabled ? " disabled" : "") + "]"));
	}
}
