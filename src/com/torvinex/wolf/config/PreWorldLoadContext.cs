namespace com.torvinex.wolf.config {
	/// <summary>
	/// A world of the given type is about to load.
	/// </summary>
	public class PreWorldLoadContext : BaseContext {
		public WorldType worldType;

		protected override bool Matches(ContextTrigger trigger) {
			return base.Matches(trigger) && (trigger.worldType == null || trigger.worldType == worldType);
		}

		public override string ToString() {
			return "PreWorldLoadContext " + worldType;
		}
	}
}
