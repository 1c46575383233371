using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A message with a row of buttons; a button runs its action and closes the dialog.
/// </summary>
public class BasicDialog : BaseDialog {
	public UILabel message;
	public UILabel title;
	public UILabel headline;

	/// <summary>
	/// A dialog's texts and buttons; the layout names the parts it shows (title, headline).
	/// </summary>
	public class DialogData {
		public readonly string Layout;
		public string Title;
		public string Headline;
		public string Body;
		public Dictionary<string, Action> Buttons;

		public DialogData(string layout) {
			Layout = layout;
		}
	}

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

	// A dialog whose layout names the labels it shows.
	public static BasicDialog Show(DialogData data) {
		BasicDialog dialog = Show(data.Body, data.Buttons ?? new Dictionary<string, Action>());
		dialog.title.text = data.Title;
		dialog.headline.text = data.Headline;
		dialog.title.gameObject.SetActive(data.Layout.Contains("title"));
		dialog.headline.gameObject.SetActive(data.Layout.Contains("headline"));
		return dialog;
	}

	public void AddButton(string label, Action onClick) {
		Buttons.Add(label, onClick);
	}

	public void Press(string label) {
		Action onClick = Buttons[label];
		Close();
		if (onClick != null) {
			onClick();
		}
	}
}
