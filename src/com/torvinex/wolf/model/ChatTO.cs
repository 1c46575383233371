namespace com.torvinex.wolf.model {
	/// <summary>
	/// A chat as the server describes it.
	/// </summary>
	public class ChatTO {
		// Who reads a chat: the player's alliance.
		public enum Scope { Alliance }
	}
}
