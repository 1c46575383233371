// Stand-in for the store's billing plug-in: there is no store, so a purchase answers unpaid and no price is known;
// only a test's own PayNext call makes the next purchase paid.
using System.Collections.Generic;

public static class BillingPlugin {
	static bool payNext;
	static int purchases;
	static readonly HashSet<string> unconsumed = new HashSet<string>();

	public static void PayNext() {
		payNext = true;
	}

	// The store's answer: a purchase token when paid, null when not.
	public static string Purchase(string productId) {
		if (!payNext) {
			return null;
		}
		payNext = false;
		string token = productId + "#" + ++purchases;
		unconsumed.Add(token);
		return token;
	}

	// Uses up a paid purchase; false when the token is not an unconsumed purchase.
	public static bool Consume(string token) {
		return token != null && unconsumed.Remove(token);
	}

	// The store's localized price; the stand-in has none.
	public static string GetLocalizedPrice(string productId) {
		return null;
	}
}
