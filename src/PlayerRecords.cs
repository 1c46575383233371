using System.Collections.Generic;
using com.torvinex.wolf.model;

/// <summary>
/// The player's battle records.
/// </summary>
public class PlayerRecords {
	readonly BattleResultTO[] defences;

	// The player's attacks, oldest first.
	public List<BattleResultTO> Attacks { get; } = new List<BattleResultTO>();
	public bool LastBattleWonInCurrentSession { get; set; }

	public PlayerRecords(BattleResultTO[] defences) {
		this.defences = defences;
	}

	// The latest defence marked for auto-replay that has not been replayed yet, else null.
	public BattleResultTO TryGetAutoReplayableDefence() {
		BattleResultTO latest = null;
		foreach (BattleResultTO defence in defences) {
			if (defence.autoReplay && !defence.replayed && (latest == null || defence.time > latest.time)) {
				latest = defence;
			}
		}
		return latest;
	}

	// Attacks made at or after the time (unix seconds).
	public int GetAttackCountSinceTime(long time) {
		return Attacks.FindAll(a => a.time >= time).Count;
	}

	// The defence with the id, else null.
	public BattleResultTO GetDefence(string id) {
		return System.Array.Find(defences, d => d.id == id);
	}
}
