// Stand-in for the game's battle simulation (BattleDirector), a plain stand-in that is not
// rebuilt: it keeps the battle's save state, set by whoever ends the battle.
public enum BattleSaveState { None, Saving, Saved }

public class BattleDirector {
	public BattleSaveState SaveState { get; set; }
}
