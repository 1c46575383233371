/// <summary>
/// Renames the player with the name typed in; a blank name is ignored.
/// </summary>
public class NamePlayerDialog : BaseDialog {
	public UIInput input;

	public static void ShowRename() {
		Open<NamePlayerDialog>();
	}

	public void ConfirmClicked() {
		string name = input.value.Trim();
		if (name.Length > 0) {
			Session.Instance.Profile.Rename(name);
			Close();
		}
	}
}
