using System.Collections.Generic;

namespace com.torvinex.wolf.config {
	/// <summary>
	/// A state the player is in, pushed on the session's context stack while it lasts.
	/// </summary>
	public class BaseContext {
		readonly HashSet<ContextTrigger> fired = new HashSet<ContextTrigger>();

		// True the first time a matching trigger is tried on this context, false after.
		public bool TryFire(ContextTrigger trigger) {
			return Matches(trigger) && fired.Add(trigger);
		}

		protected virtual bool Matches(ContextTrigger trigger) {
			return trigger.context == GetType().Name;
		}
	}
}
