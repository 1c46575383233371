/// <summary>
/// The missions the player can send troops on.
/// </summary>
public class DispatchMissionDialog : BaseDialog {
	public static void Show() {
		Open<DispatchMissionDialog>();
	}
}
