namespace comms {
	/// <summary>
	/// Builds attacks on players.
	/// </summary>
	public static class AttackPlayerCommand {
		// The player attacking their own base, for testing battles without a server.
		public static BattleWorldSetup CreateDebugBattleSetup(UserProfile profile) {
			return new BattleWorldSetup(new WorldPlayerInfo(profile), new WorldPlayerInfo(profile));
		}
	}
}
