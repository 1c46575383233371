using System;
using UnityEngine;

/// <summary>
/// Asks for the player's email before the first login.
/// </summary>
public class EmailAccessDialog : BaseDialog {
	public UIInput email;

	Action onDone;

	public static bool EnteredBefore {
		get { return PlayerPrefs.HasKey("EmailAccess"); }
	}

	public static void Show(Action onDone) {
		Open<EmailAccessDialog>().onDone = onDone;
	}

	public void Submit() {
		PlayerPrefs.SetString("EmailAccess", email.value);
		PlayerPrefs.Save();
		Close();
		onDone();
	}
}
