using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// A campaign battle, where the player may be the defender.
/// </summary>
public class CampaignWorldSetup : WorldSetup {
	public CampaignTO Campaign { get; private set; }

	public CampaignWorldSetup(CampaignTO campaign, WorldPlayerInfo attacker, WorldPlayerInfo defender) : base(attacker, defender) {
		Campaign = campaign;
	}

	public override WorldType GetWorldType() {
		return WorldType.Campaign;
	}

	public override string GetLoadingString() {
		return Lang.Tran("loading-campaign", "Entering the campaign...");
	}
}
