/// <summary>
/// The home of the player's alliance.
/// </summary>
public class AllianceHubDialog : BaseDialog {
	public UILabel allianceName;

	public static void Show(Alliance alliance) {
		Open<AllianceHubDialog>().allianceName.text = alliance.Name;
	}
}
