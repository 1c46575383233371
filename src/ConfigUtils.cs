using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// Answers worked out from the game config and the player's profile. The chest shop is the first
/// shop category selling a chest; its free crystals are its items on a cooldown.
/// </summary>
public static class ConfigUtils {
	// The value for this platform, else its "default", else the given default.
	public static T Resolve<T>(PlatformValue<T> value, T defaultValue) {
		T v;
		return value != null && (value.TryGetValue(Application.platform.ToString(), out v) || value.TryGetValue("default", out v)) ? v : defaultValue;
	}

	public static ShopCategory GetChestShopCategory() {
		return Array.Find(Config.Shared.shopCategories, c => ArrayUtils.Exists(c.items, i => i.chest != null));
	}

	// The free crystals that can be taken now.
	public static int GetRoosterCountForChestShopCategory() {
		ShopCategory shop = GetChestShopCategory();
		int free = shop == null ? 0 : Array.FindAll(shop.items, i => i.scheduledCoolDownInHours > 0).Length;
		return free - GetTimesWhenFreeCrystalsBecomeAvailable(UserProfile.Current).Count;
	}

	// The free crystals still cooling down since the player last took them, each with when it is free again.
	public static List<KeyValuePair<ShopCategoryItem, DateTime>> GetTimesWhenFreeCrystalsBecomeAvailable(UserProfile profile) {
		List<KeyValuePair<ShopCategoryItem, DateTime>> times = new List<KeyValuePair<ShopCategoryItem, DateTime>>();
		ShopCategory shop = GetChestShopCategory();
		DateTime now = ServerTime.Instance.GetCurrentTime();
		foreach (ShopCategoryItem item in shop == null ? new ShopCategoryItem[0] : shop.items) {
			long? taken = item.scheduledCoolDownInHours > 0 ? profile.ScheduledItems.GetLastPurchaseTimeForItem(item.itemId) : null;
			if (taken.HasValue) {
				DateTime free = DateUtils.UnixTimeStampToDateTime(taken.Value).AddHours(item.scheduledCoolDownInHours);
				if (free > now) {
					times.Add(new KeyValuePair<ShopCategoryItem, DateTime>(item, free));
				}
			}
		}
		return times;
	}
}
