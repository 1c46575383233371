using System.Collections.Generic;
using com.torvinex.wolf.config;

namespace com.torvinex.wolf.model {
	/// <summary>
	/// A player's profile as the server sends it.
	/// </summary>
	public class ProfileTO {
		public string name;
		public string faction;
		public int level;
		public TroopLevelTO[] troops = new TroopLevelTO[0];
		public Dictionary<ResourceType, int> resources = new Dictionary<ResourceType, int>();
		// Empty when the player is in no alliance.
		public string allianceId;
		public string allianceName;
		public AllianceMembershipRequestTO membershipRequest;
		public BattleResultTO[] defences = new BattleResultTO[0];
		public string clide;
		public int castleLevel;
		public BattleResultTO[] attacks = new BattleResultTO[0];
		public ProfileExtraTO profileExtra = new ProfileExtraTO();
		public LayoutTO layout = new LayoutTO();
	}
}
