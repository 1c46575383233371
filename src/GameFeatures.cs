/// <summary>
/// Feature switches and tuning of this build, from the game config.
/// </summary>
public class GameFeatures {
	public bool Features_AskEmailAccess;
	public bool Display_Canvas;
	// The XP sequence after a battle: waits in seconds, and how much faster it runs while held.
	public float PostBattle_DelayBeforeFirstTroop;
	public float PostBattle_DelayBetweenTroops;
	public float PostBattle_DelayAfterLastTroop;
	public float PostBattle_DelayBetweenTroopsFastForwardScale;
	public float PostBattle_FastForwardAnimationSpeed;

	public static GameFeatures Instance {
		get { return Config.Shared.features; }
	}
}
