using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A message with a row of buttons; a button runs its action and closes the dialog.
/// </summary>
public class BasicDialog : BaseDialog {
	public UILabel message;

	public Dictionary<string, Action> Buttons { get; private set; }

	public static BasicDialog Show(string message) {
		return Show(message, new Dictionary<string, Action> { { Lang.Tran("ok", "OK"), null } });
	}

	public static BasicDialog Show(string message, Dictionary<string, Action> buttons) {
		BasicDialog dialog = Open<BasicDialog>();
		dialog.message.text = message;
		dialog.Buttons = buttons;
		return dialog;
	}

	public void Press(string label) {
		Action onClick = Buttons[label];
		Close();
		if (onClick != null) {
			onClick();
		}
	}
}
