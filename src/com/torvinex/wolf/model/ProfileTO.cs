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
		public TimelineStatusTO[] timelines = new TimelineStatusTO[0];
		// The chests the player holds, by chest id.
		public string[] chests = new string[0];
		// When the player last took each shop item with a cooldown (unix seconds), by item id.
		public Dictionary<string, long> scheduledItems = new Dictionary<string, long>();
		// The server's time as it sent the profile (unix seconds).
		public long serverTime;
		public FlagTO flag;
		public int nameChangesAvailable;
		public int castleLevel;
		public Dictionary<string, long> stats = new Dictionary<string, long>();
		public BattleResultTO[] attacks = new BattleResultTO[0];
		public ProfileExtraTO profileExtra = new ProfileExtraTO();
		public LayoutTO layout = new LayoutTO();
		// The war of the player's alliance while one runs: its nodes, and each member's strikes left
		// by clide.
		public AllianceWarProgress war;
		public Dictionary<string, int> warStrikes = new Dictionary<string, int>();
	}
}
