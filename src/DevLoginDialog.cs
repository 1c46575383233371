/// <summary>
/// The developers' login, shown instead of the normal login when DeviceSettings.DevLogin is set.
/// </summary>
public class DevLoginDialog : BaseDialog {
	public static void Show() {
		Open<DevLoginDialog>();
	}
}
