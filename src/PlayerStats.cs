using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// The player's statistics by id; one never counted is 0.
/// </summary>
public class PlayerStats {
	readonly Dictionary<string, long> values;

	public PlayerStats(Dictionary<string, long> values) {
		this.values = values;
	}

	public long GetStat(PlayerStat stat) {
		long value;
		return values.TryGetValue(stat.id, out value) ? value : 0;
	}
}
