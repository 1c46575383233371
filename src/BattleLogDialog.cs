/// <summary>
/// The log of battles fought against the player, optionally with each one's details.
/// </summary>
public class BattleLogDialog : BaseDialog {
	public bool ShowDetails { get; private set; }

	public static void Show(bool showDetails) {
		Open<BattleLogDialog>().ShowDetails = showDetails;
	}
}
