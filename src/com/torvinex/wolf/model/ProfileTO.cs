using System.Collections.Generic;
using com.torvinex.wolf.config;

namespace com.torvinex.wolf.model {
	/// <summary>
	/// A player's profile as the server sends it.
	/// </summary>
	public class ProfileTO {
		public string name;
		// The player's public id.
		public string clide;
		public string faction;
		public int level;
		public TroopLevelTO[] troops = new TroopLevelTO[0];
		public Dictionary<ResourceType, int> resources = new Dictionary<ResourceType, int>();
		// Empty when the player is in no alliance.
		public string allianceId;
		public string allianceName;
		public FlagTO allianceFlag;
		// The id of the player's AllianceRole in the game config.
		public string allianceRole;
		public AllianceMembershipRequestTO membershipRequest;
		public BattleResultTO[] defences = new BattleResultTO[0];
	}
}
