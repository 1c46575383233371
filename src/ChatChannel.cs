using com.torvinex.wolf.model;

/// <summary>
/// One chat the player can read.
/// </summary>
public class ChatChannel {
	public ChatTO.Scope Scope { get; private set; }

	public ChatChannel(ChatTO.Scope scope) {
		Scope = scope;
	}
}
