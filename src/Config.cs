using com.torvinex.wolf.config;
using raksha;

/// <summary>
/// The game config in use, read from JSON at start.
/// </summary>
public static class Config {
	public static GameConfig Shared { get; private set; }

	public static GlobalsConfig Globals {
		get { return Shared.globals; }
	}

	public static UIConfig UIConfig {
		get { return Shared.uiConfig; }
	}

	public static void Load(string json) {
		Shared = RakshaJson.Deserialize<GameConfig>(json);
	}
}
