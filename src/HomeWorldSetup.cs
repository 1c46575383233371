using com.torvinex.wolf.config;

/// <summary>
/// The player's own base, with nobody attacking it.
/// </summary>
public class HomeWorldSetup : WorldSetup {
	public HomeWorldSetup(WorldPlayerInfo owner) : base(null, owner) {}

	public override WorldType GetWorldType() {
		return WorldType.Home;
	}

	public override string GetLoadingString() {
		return Lang.Tran("loading-home", "Returning to base...");
	}
}
