/// <summary>
/// The player's troops to pick from.
/// </summary>
public class TroopSelectorDialog : BaseDialog {
	public static void ShowTeamScreen() {
		Open<TroopSelectorDialog>();
	}
}
