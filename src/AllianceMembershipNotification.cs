using com.torvinex.wolf.model;

/// <summary>
/// A player's request to join the alliance, as the alliance's chat shows it.
/// </summary>
public class AllianceMembershipNotification : BaseNotification {
	static readonly string[] texts = { "[name] asks to join the Kingdom", "[name] joined the Kingdom", "[name] was not accepted" };

	public AllianceMembershipRequestTO membership;

	// Set once the player answered here, so the row locks before the server's answer.
	public bool UserResponded { get; set; }

	public AllianceMembershipNotification(NotificationTO to) : base(to) {
		membership = to.membership;
	}

	// The request's state, by its status; without a request, the message sent.
	public string GetDisplayString() {
		return membership == null ? SrcNotificationTo.message : Lang.Tran("alliance-request-" + membership.status.ToString().ToLower(), "name", membership.playerName, texts[(int) membership.status]);
	}
}
