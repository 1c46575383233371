/// <summary>
/// Lists alliances the player may join.
/// </summary>
public class JoinAllianceDialog : BaseDialog {
	public static void Show() {
		Open<JoinAllianceDialog>();
	}
}
