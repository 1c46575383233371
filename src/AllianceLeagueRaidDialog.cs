using System;

/// <summary>
/// The alliance war's raid map. Closing tells whether the player stays in the war screens.
/// </summary>
public class AllianceLeagueRaidDialog : BaseDialog {
	public event Action<bool> OnClosedDialog;

	public void Close(bool stay) {
		Close();
		if (OnClosedDialog != null) {
			OnClosedDialog(stay);
		}
	}
}
