using com.torvinex.wolf.config;

/// <summary>
/// Names of the game's things in the player's language.
/// </summary>
public static class WolfLang {
	public static string GetName(ResourceType type) {
		return Lang.Tran("resource-" + type.ToString().ToLowerInvariant(), type.ToString());
	}
}
