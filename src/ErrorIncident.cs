using System.Collections.Generic;

/// <summary>
/// An error to show to the player; its button restarts the game.
/// </summary>
public class ErrorIncident {
	public int Code;
	public string Message;
	public string FriendlyButtonText = "OK";
	public bool ReleatedToAppIntegrity;

	public ErrorIncident(int code, string message) {
		Code = code;
		Message = message;
	}

	public void Show() {
		BasicDialog.Show(Message + " (" + Code + ")", new Dictionary<string, System.Action> {
			{ FriendlyButtonText, () => App.Instance.Restart() }
		});
	}
}
