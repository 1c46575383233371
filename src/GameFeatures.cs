/// <summary>
/// Feature switches and tuning of this build, from the game config.
/// </summary>
public class GameFeatures {
	public bool Features_AskEmailAccess;
	public bool Display_Canvas;

	public static GameFeatures Instance {
		get { return Config.Shared.features; }
	}
}
