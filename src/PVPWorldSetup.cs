/// <summary>
/// A battle against another player in the war, for a contest node.
/// </summary>
public class PVPWorldSetup : BattleWorldSetup {
	public string ContestNodeId { get; private set; }

	public PVPWorldSetup(WorldPlayerInfo attacker, WorldPlayerInfo defender, string contestNodeId) : base(attacker, defender) {
		ContestNodeId = contestNodeId;
	}
}
