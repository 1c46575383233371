using UnityEngine;

/// <summary>
/// The font asset that replaces the default fonts for a language that needs its own glyphs; none by
/// default.
/// </summary>
public static class FontReplacementSet {
	public static Object Current { get; private set; }

	public static void Use(Object fonts) {
		Current = fonts;
	}

	public static void Clear() {
		Current = null;
	}
}
