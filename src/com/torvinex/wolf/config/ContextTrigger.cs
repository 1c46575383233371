namespace com.torvinex.wolf.config {
	/// <summary>
	/// Actions to run once for each pushed context of the named type (its class name), optionally
	/// only for one world type.
	/// </summary>
	public class ContextTrigger {
		public string context;
		public WorldType? worldType;
		public BaseAction[] actions = new BaseAction[0];
	}
}
