/// <summary>
/// The session's chat.
/// </summary>
public class ChatManager {
	// The channel the chat shows, or null while none is open.
	public ChatChannel ActiveChannel { get; set; }
}
