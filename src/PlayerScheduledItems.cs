using System.Collections.Generic;

/// <summary>
/// When the player last took each shop item that has a cooldown, as unix seconds by item id.
/// </summary>
public class PlayerScheduledItems {
	readonly Dictionary<string, long> lastPurchases;

	public PlayerScheduledItems(Dictionary<string, long> lastPurchases) {
		this.lastPurchases = lastPurchases;
	}

	// Null when the player never took the item.
	public long? GetLastPurchaseTimeForItem(string itemId) {
		long time;
		return lastPurchases.TryGetValue(itemId, out time) ? time : null;
	}
}
