/*
 * Runs the settings screen: tabs, music and sound-effect sliders and on/off toggles, the player's
 * name and remaining rename count, and a notifications tab. Start seeds the sliders from
 * DeviceSettings and the toggles from Sound, then subscribes handlers that write changes back,
 * with toggle tab 1 meaning on and tab 0 meaning off. Update refreshes the name, the rename count
 * and the rename button every frame while a profile exists. ShowLanguageTab stores the tab index
 * that Start later applies, so it has to be set before Start runs.
 */
using System.Linq;
using com.torvinex.wolf.config;
using SA.Common.Pattern;
using SA.Common.Util;
using UnityEngine;


public class SettingsDialog : BaseDialog {
	[SerializeField]
	private SATabbedUI tabs;
	
	[SerializeField]
	private UISlider musicSlider;
	
	[SerializeField]
	private UISlider sfxSlider;
	
	[SerializeField]
	private SATabbedUI musicToggle;

	[SerializeField]
	private SATabbedUI sfxToggle;
	
	[SerializeField]
	private UILabel playerName;

	[SerializeField]
	private UILabel changeNameLeft;
	
	[SerializeField]
	private ButtonSymbol changeNameButton;

	[SerializeField]
	public UILabel appVersion;

	[SerializeField]
	private NotificationsDialog notificationsTab;

	[SerializeField]
	private ButtonSymbol languageTab;

	public static SettingsDialog Show() {
		return RootUI.AddDialogPrefab((GameObject) ResourceLoader.Instance.Load(Config.Shared.uiConfig.settingsDialog)).GetComponent<SettingsDialog>();
	}
	
	/// <summary>
	/// Left at 0 by Show, so the dialog opens on the first tab unless ShowLanguageTab changes it.
	/// </summary>
	int defaultTabIndex;

	public static SettingsDialog ShowLanguageTab() {
		var ret = Show();
		// Stores the position of languageTab in the tab list for Start to activate.
		ret.defaultTabIndex = ret.tabs.Tabs.FindIndex(x => x == ret.languageTab);
		return ret;
	}

	public SATabbedUI GetTabs() {
		return tabs;
	}

	protected override void Start ()
	{
		base.Start();

		tabs.SetActiveTab(defaultTabIndex);
		
		if(musicSlider != null) {
			musicSlider.value = DeviceSettings.MusicVolume;
			EventDelegate.Add(musicSlider.onChange, HandleMusicSliderChange);
		}
		
		if(sfxSlider != null) {
			sfxSlider.value = DeviceSettings.SfxVolume;
			EventDelegate.Add(sfxSlider.onChange, HandleSfxSliderChange);
		}
		
		if(musicToggle != null) {
			musicToggle.TabChanged += HandleMusicToggleChange;
			musicToggle.SetActiveTab(Sound.MusicEnabled ? 1 : 0);
		}
		
		if(sfxToggle != null) {
			sfxToggle.TabChanged += HandleSfxToggleChange;
			sfxToggle.SetActiveTab(Sound.SfxEnabled ? 1 : 0);
		}

		GameObjectUtils.SetActiveIfExists(appVersion, false);
	}

	/// <summary>
	/// The notifications tab is closed after the base dialog close.
	/// </summary>
	public override void Close() {
		base.Close();
		
		if(notificationsTab != null) {
			notificationsTab.Close();
		}
	}

	/// <summary>
	/// True when there is no profile, or when the profile lists no disabled notifications.
	/// </summary>
	private bool notificationsActive() {
		if (!Session.HasProfile) return true;
		NotificationPref[] notifications = Session.Instance.Profile.snsPreferenceTO.disabledNotifications;
		return notifications == null || notifications.Count() == 0;
	}

	protected override void Update() {
		base.Update();
		if (Session.HasProfile) {
			UserProfile profile = Session.Instance.Profile;
			
			PopulateUtil.Populate(playerName, profile.Name);
			// With two renames available this reads "Changes left: 2".
			PopulateUtil.Populate(changeNameLeft, Lang.Tran("change-name-left", "count", StringUtils.AddCommasToNumber(profile.Info.NameChangesAvailable), "Changes left: [count]"));
			if(changeNameButton) {
				// The rename button is disabled once no renames remain.
				changeNameButton.Enabled = profile.Info.NameChangesAvailable > 0;
			}
		}

	}

	public void ChangeNameClicked() {
		NamePlayerDialog.ShowRename();
	}
	
	public void HandleNotificationCliked() {
		NotificationsDialog.Show();
	}
	
	/// <summary>
	/// The volume is stored in DeviceSettings first and then applied to Sound from that stored
	/// value.
	/// </summary>
	private void HandleMusicSliderChange() {
		DeviceSettings.MusicVolume = musicSlider.value;
		Sound.SetMusicVolume(DeviceSettings.MusicVolume);
	}

	private void HandleSfxSliderChange() {
		DeviceSettings.SfxVolume = sfxSlider.value;
		Sound.SetSfxVolume(DeviceSettings.SfxVolume);
	}
	
	private void HandleMusicToggleChange(int value) {
		Sound.MusicEnabled = (value == 1);
	}
	
	private void HandleSfxToggleChange(int value) {
		Sound.SetAndBroadcastSfxSetting(value == 1);
	}
}
