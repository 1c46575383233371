using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using com.torvinex.wolf.config;
using UnityEngine;

namespace com.torvinex.wolf.liveconfig {
	/// <summary>
	/// The config the server changes while the game runs: whether time-limited bundles sell, and
	/// which bundles sell when (Unix seconds).
	/// </summary>
	public class LiveConfigHandle {
		public class LiveBundle {
			public string id;
			public long start;
			public long end;
		}

		public class LiveConfig {
			public bool timeLimitedBundlesEnabled;
			public LiveBundle[] bundles = new LiveBundle[0];
		}

		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		LiveConfig current = new LiveConfig();

		public event Action ConfigChanged;

		public static bool TimeLimitedBundlesEnabled {
			get { return Config.LiveHandle.current.timeLimitedBundlesEnabled; }
		}

		// A device switch for testers: show every listed bundle, live or not.
		public static bool DebugTimeLimitedBundles {
			get { return PlayerPrefs.GetInt("DebugTimeLimitedBundles", 0) == 1; }
		}

		public void Apply(string json) {
			current = JsonSerializer.Deserialize<LiveConfig>(json, options);
			if (ConfigChanged != null) {
				ConfigChanged();
			}
		}

		// The listed bundles selling now, or with debug all listed ones; ids the config lacks are skipped.
		public IEnumerable<InAppPurchaseBundle> GetBundlesToShow(GameConfig config, bool debug) {
			long now = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime());
			return current.bundles.Where(b => debug || b.start <= now && now < b.end)
				.Select(b => config.GetInAppPurchaseBundleById(b.id)).Where(b => b != null).ToList();
		}
	}
}
