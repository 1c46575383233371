using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// The stack of contexts the player is in. The game config's context triggers fire on it.
/// </summary>
public class ContextManager {
	readonly List<BaseContext> contexts = new List<BaseContext>();

	public void PushContext(BaseContext context) {
		contexts.Add(context);
	}

	public void RemoveContext(BaseContext context) {
		contexts.Remove(context);
	}

	// Starts the actions of the first trigger not yet fired for a context on the stack, topmost
	// context first; null when no trigger is due.
	public ActionSequence ReevaluateContext() {
		for (int i = contexts.Count - 1; i >= 0; i--) {
			foreach (ContextTrigger trigger in Config.Shared.contextTriggers) {
				if (contexts[i].TryFire(trigger)) {
					return new ActionSequence(trigger.actions);
				}
			}
		}
		return null;
	}
}
