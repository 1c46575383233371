namespace com.torvinex.rpc.userservice {
	// How the player last logged in.
	public enum LoginBy { UNKNOWN }
}
