using UnityEngine;

namespace com.torvinex.utils {
	/// <summary>
	/// Maps the device language to a locale key.
	/// </summary>
	public static class LocaleKeyMap {
		public static string GetLocale() {
			switch (Application.systemLanguage) {
				case SystemLanguage.Japanese: return "ja_JP";
				case SystemLanguage.German: return "de_DE";
				case SystemLanguage.French: return "fr_FR";
				default: return "en_US";
			}
		}
	}
}
