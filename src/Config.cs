using com.torvinex.wolf.config;
using com.torvinex.wolf.liveconfig;
using raksha;
using UnityEngine;

/// <summary>
/// The game config in use, read from JSON at start.
/// </summary>
public static class Config {
	public static GameConfig Shared { get; private set; }

	public static RakshaRoot Root {
		get { return Shared; }
	}

	public static UIConfig UIConfig {
		get { return Shared.uiConfig; }
	}

	static LiveConfigHandle liveHandle;

	// The live config, first read from Resources/LiveConfig.
	public static LiveConfigHandle LiveHandle {
		get {
			if (liveHandle == null) {
				liveHandle = new LiveConfigHandle();
				liveHandle.Apply(((TextAsset) Resources.Load("LiveConfig")).text);
			}
			return liveHandle;
		}
	}

	public static GlobalsConfig Globals {
		get { return Shared.globals; }
	}

	public static void Load(string json) {
		Shared = RakshaJson.Deserialize<GameConfig>(json);
	}
}
