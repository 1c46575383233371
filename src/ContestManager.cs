/// <summary>
/// The contests the player takes part in.
/// </summary>
public class ContestManager {
	public WarContest War { get; } = new WarContest();
}
