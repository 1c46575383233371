using System;

/// <summary>
/// Asks for a line of text. Submitting needs MinLength characters; the input takes at most
/// MaxLength. onDone runs when the dialog closes, submitted or cancelled.
/// </summary>
public class MessageEntryDialog : BaseDialog {
	public UILabel title;
	public UILabel description;
	public UILabel submitLabel;
	public UIInput input;
	Action<MessageEntryDialog> onDone;

	public bool Submitted { get; private set; }
	public int MinLength { get; set; }

	public int MaxLength {
		get { return input.characterLimit; }
		set { input.characterLimit = value; }
	}

	public string InputValue {
		get { return input.value; }
	}

	public static MessageEntryDialog Show(string title, string description, string submitLabel, Action<MessageEntryDialog> onDone) {
		MessageEntryDialog dialog = Open<MessageEntryDialog>();
		dialog.title.text = title;
		dialog.description.text = description;
		dialog.submitLabel.text = submitLabel;
		dialog.onDone = onDone;
		return dialog;
	}

	public void Submit() {
		if (InputValue.Length >= MinLength) {
			Submitted = true;
			Close();
		}
	}

	public override void Close() {
		base.Close();
		onDone(this);
	}
}
