using System;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// The player's standing: level from XP through the game config's levels, flag and renames left.
/// </summary>
public class ProfileInfo {
	readonly ProfileTO data;
	readonly PlayerResources resources;
	int level;

	public event Action LevelChanged;

	public ProfileInfo(ProfileTO data, PlayerResources resources) {
		this.data = data;
		this.resources = resources;
		level = LevelFor(Xp);
		resources.Changed += (type, amount, diff) => {
			if (type == ResourceType.PlayerXp && LevelFor(amount) != level) {
				level = LevelFor(amount);
				if (LevelChanged != null) {
					LevelChanged();
				}
			}
		};
	}

	public FlagTO Flag {
		get { return data.flag; }
	}

	public int NameChangesAvailable {
		get { return data.nameChangesAvailable; }
	}

	int Xp {
		get { return resources.Get(ResourceType.PlayerXp); }
	}

	static int LevelFor(int xp) {
		return Math.Max(1, Array.FindAll(Config.Shared.playerLevels, start => start <= xp).Length);
	}

	public int GetLevel() {
		return level;
	}

	// The XP the next level starts at, or 0 at the top level.
	int NextLevelXp {
		get { return level < Config.Shared.playerLevels.Length ? Config.Shared.playerLevels[level] : 0; }
	}

	public float GetXpAsProportionOfNextLevel() {
		if (NextLevelXp == 0) {
			return 1f;
		}
		int start = Config.Shared.playerLevels[level - 1];
		return (float) (Xp - start) / (NextLevelXp - start);
	}

	// XP is always read straight from the resources here, so direct reads the same.
	public void GetCurrentAndNextXP(out int current, out int next, bool direct) {
		current = Xp;
		next = NextLevelXp;
	}
}
