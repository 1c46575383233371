using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// A chat message, from a player or, without a sender id, from the game.
/// </summary>
public class ChatNotification : BaseNotification {
	public ChatNotification(NotificationTO to) : base(to) {}

	public string SenderName {
		get { return SrcNotificationTo.senderName; }
	}

	public string SenderClide {
		get { return SrcNotificationTo.senderClide; }
	}

	public FlagTO SenderFlag {
		get { return SrcNotificationTo.senderFlag; }
	}

	public string Message {
		get { return SrcNotificationTo.message; }
	}

	public BaseAction[] Actions {
		get { return SrcNotificationTo.actions; }
	}

	// Only the game's own messages may format their text; players' tags show as typed.
	public bool CanUseBbCode() {
		return string.IsNullOrEmpty(SenderClide);
	}

	public bool HasActions() {
		return Actions != null && Actions.Length > 0;
	}
}
