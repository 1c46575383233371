/// <summary>
/// Tells the player that alliances are locked or that their join request is still waiting.
/// </summary>
public class WaitingJoinAllianceDialog : BaseDialog {
	public static void Show() {
		Open<WaitingJoinAllianceDialog>();
	}
}
