// Stand-in for the game's battle simulation (BattleDirector): whoever ends the battle (a test, or
// the host's tap) sets its outcome; it keeps the battle's save state.
using System.Collections.Generic;
using com.torvinex.wolf.model;

public enum BattleSaveState { None, Saving, Saved }

public class BattleDirector {
	public BattleSaveState SaveState { get; set; }
	public TileWorld World { get; private set; }
	public bool UserWon { get; private set; }
	public bool UserRetreated { get; private set; }
	public bool UserOnAttack { get; private set; }
	public TroopExperienceEarnedTO[] TroopsExperienceEarned { get; private set; } = new TroopExperienceEarnedTO[0];

	public BattleDirector(TileWorld world) {
		World = world;
	}

	public WorldSetup Setup {
		get { return World.Setup; }
	}

	public bool UserOnDefense {
		get { return !UserOnAttack; }
	}

	public bool DidUserOrAllyWin() {
		return UserWon;
	}

	// Ends the battle. Its save gives a playing attacker's troops their XP and records the attack;
	// then the results show.
	public void End(bool won, bool retreated, bool onAttack, TroopExperienceEarnedTO[] xp) {
		UserWon = won;
		UserRetreated = retreated;
		UserOnAttack = onAttack;
		TroopsExperienceEarned = xp;
		SaveState = BattleSaveState.Saving;
		UserProfile attacker = Setup.Attacker.Profile;
		if (onAttack && attacker != null) {
			foreach (TroopExperienceEarnedTO troop in xp) {
				attacker.Troops.GetTroopLevelByTroopId(troop.troopId).xp += troop.xpEarned;
			}
			attacker.Records.Attacks.Add(Setup.PopulateToBattleResult(World));
		}
		SaveState = BattleSaveState.Saved;
		PostBattleScreen.Show(World);
	}

	// The host's tap on the primary world's battle: comma-separated "won" (else lost),
	// "retreated", "defending", and a number, the XP each of the attacker's troops earned, e.g.
	// "won,100". "cancelled" leaves a replay instead, by its override or home.
	public static void EndBattle(string outcome) {
		BattleDirector director = TileWorld.Primary.BattleDirector;
		List<string> words = new List<string>(outcome.Split(','));
		ReplayWorldSetup replay = director.Setup as ReplayWorldSetup;
		if (words.Contains("cancelled")) {
			if (replay != null && replay.CancelledReplayOverride != null) {
				replay.CancelledReplayOverride();
			} else {
				director.World.WorldSession.OnEndOfSession();
			}
			return;
		}
		int xp = 0;
		words.Exists(w => int.TryParse(w, out xp));
		List<TroopLevelTO> troops = xp > 0 && director.Setup.PreBattleTroopLevels != null ? director.Setup.PreBattleTroopLevels : new List<TroopLevelTO>();
		director.End(words.Contains("won"), words.Contains("retreated"), !words.Contains("defending"),
			troops.ConvertAll(t => new TroopExperienceEarnedTO { troopId = t.troopId, xpEarned = xp }).ToArray());
	}
}
