using com.torvinex.wolf.config;
using SA.IO.FileIO;
using UnityEngine;

/// <summary>
/// Shows one language flag, marks it when its language is the current one, and for any other
/// language switches to that language on click. Japanese first loads a replacement font set and
/// switches in the load callback; other languages clear the replacement fonts and switch at once.
/// Switching stores the language, sets the change flag and restarts the app.
/// </summary>
public class SettingsLanguageFlag : MonoBehaviour {
	[SerializeField]
	private UISprite imageSprite;

	[SerializeField]
	private ButtonSymbol flagButton;

	[SerializeField]
	private GameObject selectedIcon;

	public void Setup(SettingsLanguageTab.ItemInfo info)
	{
		imageSprite.spriteName = info.imageName;
		flagButton.InternalNormalSprite = info.imageName;

		bool isForCurrentLanguage = DeviceSettings.Language == info.language;
		selectedIcon.SetActive(isForCurrentLanguage);
		// Only flags for a language other than the current one get a click handler.
		if (! isForCurrentLanguage)
		{
			flagButton.OnClick += delegate(ButtonSymbol button) {
				ChangeLanguage(info.language);
			};
		}
	}

	private void ChangeLanguage(string newLanguage) {

		if (newLanguage == "jp")
		{
			// Reuses a loader already on this object, adding one only when none is present.
			FontReplacementSetLoader loader = this.gameObject.GetComponent<FontReplacementSetLoader>();
			if (loader == null)
				loader = this.gameObject.AddComponent<FontReplacementSetLoader>();
			
			loader.Load(Config.UIConfig.customJapanFont, delegate
			{
				AssignNewLanguage(newLanguage);
			});
		}
		else
		{
			FontReplacementSet.Clear();
			AssignNewLanguage(newLanguage);
		}
	}

	private static void AssignNewLanguage(string newLanguage)
	{
		DeviceSettings.Language = newLanguage;
		DeviceSettings.LanguageChanged = true;
		App.Instance.Restart();
	}
}
