using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using com.torvinex.wolf.config;
using Logger=com.torvinex.logging.Logger;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using SA.Common.Animation;
using SA.Common.Pattern;
using SA.Common.Util;


/// <summary>
/// Top-level HUD. Mirrors the profile's name, alliance, level and XP, hosts toast stacks, and turns
/// Escape into a quit prompt. Every handler subscribed in Awake is removed again in OnDestroy.
/// </summary>
public class PlayerHud : MonoBehaviour {
	[SerializeField]
	private UILabel villageName;
	
	[SerializeField]
	private UILabel allianceName;
	
	[SerializeField]
	private UIWidget contestDisplayArea;
	
	[SerializeField]
	private Toast notificationPrefab;

	[SerializeField]
	private UILabel level;
	
	[SerializeField]
    private List<GameObject> levelUpObjects;

	[SerializeField]
	private List<UISprite> xpSprites;
	
	public List<UIAnchor> ScreenAnchors	;//needs to be set in prefab for some reason, because the editor likes to strip it out!

	public ToastStacker NotificationsToaster;
	public ToastStacker DispatchMissionToaster;
	
	public ResourceAmountSymbol StonesRes;
	
	public GameObject TopLeft;
	public GameObject TopRight;
	public GameObject TopCenter;

	public System.Action EscKeyHandleOverride;

	public GameObject MoraleObject;

	private ContestType lastContestType;
	
	public XpEarnedOverlay XpEarnedPrefab;
	
	public CustomTextTooltipAnchor InternalTooltip;
	
	void Awake () {
		//Add a dialog blocker to each hud
		gameObject.AddComponent<HideOnDialog>();
		// Each subscription is followed by a direct call to the handler, so the labels are correct
		// before any event fires.
		UserProfile profile = Session.Instance.Profile;

		profile.NameChanged += HandleNameChanged;
		HandleNameChanged();

		profile.Contests.StageChanged += HandleContestStageChanged;
		HandleContestStageChanged(ContestType.ContestTypeUnknown);

		profile.AllianceMembershipChanged += HandleAllianceMembershipChanged;
		HandleAllianceMembershipChanged();

		profile.Info.LevelChanged += HandleLevelUpdate;
		HandleLevelUpdate();

		// XpEarned gets no initial call here. The bars are filled by the tween below, and the
		// level text by RefreshLevel.
		profile.Resources.XpEarned += XpEarned;

		profile.Resources.Changed += HandleResourceChanged;
		// HandleResourceChanged has no initial call, but the tooltip still needs its first text.
		UpdateTooltip();
		
		CanvasHudConfig config = Config.Shared.uiConfig.canvasHudConfig;
		if(config != null && config.notifications != null && NotificationsToaster) {
			foreach(DefaultNotification notification in config.notifications) {
				Logger.InfoCh("resource", "Adding toast " + notification);
				UnityEngine.Object resource = ResourceLoader.Instance.Load(notification.prefab);
				if (resource) {
					// Toasts are only added when the prefab resource loads. A missing prefab is
					// skipped silently.
					GameObject toastObject = (GameObject) ResourceLoader.Instantiate(resource);
					Toast toast = NotificationsToaster.AddToast(toastObject);
					toast.SetNotification(notification);
				}
			}
		}
		
		SideBar.EnsureInit(gameObject);

		if (xpSprites != null) {
			foreach (UISprite sprite in xpSprites) {
				// Tweens from the current fill to the proportion of the next level. This takes
				// half a second, so the bar grows visibly.
				HOTween.To(sprite, 0.5f, "fillAmount", Session.Instance.Profile.Info.GetXpAsProportionOfNextLevel());
			}
		}
		RefreshLevel();
	}
	
	
	protected void OnEnable() {
		// Replays the last contest stage, because the delayed redraw is skipped while the HUD is
		// inactive.
		HandleContestStageChanged(lastContestType);
		
		if (levelUpObjects != null) {
			foreach (GameObject levelUpObject in levelUpObjects) {
				// Hides any level-up effects that were left showing when the HUD was disabled
				// mid-effect.
				levelUpObject.SetActive(false);
			}
		}
	}
	
	private void HandleNameChanged() {				
		string playerName = Session.Instance.Profile.Name;
		if(villageName) {
			villageName.text = playerName;
		}
	}
	
	private void HandleAllianceMembershipChanged() {				
		if(allianceName) {
			UserProfile profile = Session.Instance.Profile;
			allianceName.text = (profile.Alliance == null)
					? string.Empty
					: profile.Alliance.Name;
		}
	}
	
	/// <summary>
	/// -1 marks "no level seen yet". The first update only records the level and never plays
	/// level-up effects.
	/// </summary>
	int lastLevel = -1;
	
	private void HandleLevelUpdate() {
		int level = Session.Instance.Profile.Info.GetLevel();

		if (level != lastLevel) {
			// The effects play only on a real change after the first reading, and only while
			// active, since StartCoroutine fails on an inactive object.
			if (lastLevel != -1 && this && gameObject.activeInHierarchy && levelUpObjects != null) {
				foreach (GameObject levelUpObject in levelUpObjects) {
					levelUpObject.SetActive(true);
				}
				
				if (this) {
					StartCoroutine(StopLevelUpObjects());
				}
			}
			lastLevel = level;
		}
		UpdateTooltip();
	}

	public IEnumerator StopLevelUpObjects() {
		if (this) {
			yield return new WaitForSeconds(3);
			// Rechecked after the wait, because the HUD may have been destroyed or deactivated
			// during those 3 seconds.
			if (this && gameObject.activeInHierarchy) {
				if (levelUpObjects != null) {
					foreach (GameObject levelUpObject in levelUpObjects) {
						levelUpObject.SetActive(false);
					}
				}
			}
		}
	}

	private void HandleContestStageChanged( ContestType type ) {
		// Coroutines can't run on an inactive or destroyed object, so in that case the stage is
		// applied immediately instead of one frame later.
		if (this && gameObject.activeInHierarchy) {
			//We need to delay the canvases slightly, because things don't exist when they're supposed to
			StartCoroutine(DelayCanvasDisplays(type));
		}
		else {
			DoContestStageChanged(type);
		}
	}

	private IEnumerator DelayCanvasDisplays(ContestType type) {
		yield return null;
		DoContestStageChanged(type);
	}
	
	private void DoContestStageChanged( ContestType type ) {
		if (contestDisplayArea) {
			// Remembered only when there is a display area, so OnEnable has something to replay.
			lastContestType = type;
			GameObjectUtils.DestroyChildren(contestDisplayArea, true);
			if (Session.Instance.Contests != null) {
				Session.Instance.Contests.PopulateCanvasDisplays(contestDisplayArea);
			}
		}
	}

	private void HandleResourceChanged( ResourceType type, int amount, int diff ) {
		if (type == ResourceType.PlayerXp) {
			UpdateTooltip();
		}
		// Plays the sound only when stones go up and reach the cap. Spending stones while at the
		// cap never plays it.
		if (diff > 0 && type == ResourceType.Stones) {
			int cap = Session.Instance.Profile.Resources.GetCap(ResourceType.Stones, true);
			if(amount >= cap) {
				FactionUtils.PostSoundEvent("fuel_cells", true);
			}
		}
	}
	
	protected void Update() {
		// Escape is ignored while a dialog is open or a scene transition is running, so the back
		// key does not stack quit prompts.
		if(Input.GetKeyUp(KeyCode.Escape) && RootUI.Instance.HasDialog == false && !Session.Instance.Scenes.TravellingOrTransitioning) {
			if (EscKeyHandleOverride != null) {
				EscKeyHandleOverride();
			}
			else {
				PerformEscKeyAction();
			}
		}
	}

	public void PerformEscKeyAction() {
		// Declared before the options so the "No" lambda can capture it. It is assigned by Show
		// before any button can run.
		BaseDialog dialog = null;
		string message = Lang.Tran("quit-prompt", "Do you really want to quit now?");

		Dictionary<string, System.Action> options = new Dictionary<string, System.Action>();
		options.Add(Lang.Tran("quit-confirm", "Yes"), () => {
			//Session, if one exists, will get destroyed by App
			Application.Quit();
		});
		options.Add(Lang.Tran("quit-cancel", "No, don't quit!"), () => {
			dialog.Close();
		});
		
		dialog = BasicDialog.Show(message, options);
	}

	public Toast SpawnNotification() {
		return SpawnNotification(notificationPrefab, 0);
	}

	public Toast SpawnNotification(Toast notificationPrefab, float delay=0) {
		if (notificationPrefab != null && notificationPrefab.gameObject != null) {
			// The coroutine runs on Session, not on this HUD, so it keeps running while this
			// object is inactive. It checks for destruction itself.
			GameObject newNotification = (GameObject) ResourceLoader.Instantiate(notificationPrefab.gameObject);
			Session.Instance.StartCoroutine(SpawnNotificationTask(newNotification, delay));
			if (newNotification != null) {
				return newNotification.GetComponent<Toast>();
			}
		}
		return null;
	}

	private IEnumerator SpawnNotificationTask(GameObject newNotification, float delay) {
		NGUITools.SetActive(newNotification, true);
		Toast toast = NotificationsToaster.ScheduleToast(newNotification, delay);
		// The 4-second lifetime counts from when the toast actually appears, not from when it was
		// scheduled with its delay.
		while (!toast.HasAppeared) {
			yield return null;
		}

		if (!this) {
			//I've been destroyed
			yield break;
		}

		yield return new WaitForSeconds(4);

		if (!this) {
			//I've been destroyed
			yield break;
		}

		NotificationsToaster.RemoveToast(newNotification);
	}
	
	
	public void NotificationClicked() {
		BattleLogDialog.Show(false);
	}

	public void QuestClicked() {
		DispatchMissionDialog.Show();
	}

	public void PlayerIconClicked() {
		// A null result means the profile screen is disabled or has no prefab, so the avatar
		// creator is shown instead.
		if (PlayerProfileDialog.Show() == null) {
			AvatarDialog.ShowAvatarOrLegacyFlagCreator();
		}
	}

	public void PlayerNameClicked() {
		if(Session.Exists && Session.Instance.Profile != null) {
			SettingsDialog.Show();
		}
	}
	
	public void OnDestroy() {
		// Session may already be gone during shutdown. Without a profile there is nothing to
		// unsubscribe from.
		if (Session.Exists) {
			UserProfile userProfile = Session.Instance.Profile;
			if (userProfile != null) {
				userProfile.Contests.StageChanged -= HandleContestStageChanged;
				userProfile.AllianceMembershipChanged -= HandleAllianceMembershipChanged;
				userProfile.NameChanged -= HandleNameChanged;
				userProfile.Info.LevelChanged -= HandleLevelUpdate;
				userProfile.Resources.Changed -= HandleResourceChanged;
				userProfile.Resources.XpEarned -= XpEarned;
			}
		}
	}

	private void UpdateTooltip() {
		if (InternalTooltip) {
			//Have to get current and next XP directly, since the property isn't updated when the game's paused.
			int xpCurrent;
			int xpNext;
			// With xpNext at 0 or below, the player is treated as max level and the tooltip shows
			// "Max" instead of a number.
			Session.Instance.Profile.Info.GetCurrentAndNextXP(out xpCurrent, out xpNext, true);
			
			Dictionary<string, string> replacements = new Dictionary<string, string>();
			replacements["xpLevel"] = xpCurrent.ToString();
			replacements["xpNext"] = xpNext > 0 ? xpNext.ToString() : Lang.Tran("MaxLevelReached", "Max");
			string tranText = "PLAYER XP: [xpLevel] / [xpNext]";

			InternalTooltip.Set(string.Empty, Lang.Tran("PlayerXPTooltip", replacements, tranText));
		}
	}

	private void XpEarned(int amount, EntityBuilding building) {
		if (amount > 0) {
			//If there's a building, that's the origin of the xp, so fly xp from there. If building is null, this means
			//we're loading the client up at the beginning of the session, and we should update the xp levels directly.
			if (building != null) {
				// XP gained from a building is queued as a canvas animation that flies from the
				// building. The level text updates only when the flight finishes.
				Session.Instance.Queues.QueueCanvas((a) => {
					// The callback may run after this HUD is gone, so the HUD (by Unity's null
					// check, which a destroyed component passes without throwing) and the prefab
					// are checked inside it.
					if (this != null && XpEarnedPrefab != null) {
						XpEarnedOverlay overlay = NGUITools.AddChild(gameObject, XpEarnedPrefab.gameObject).GetComponent<XpEarnedOverlay>();
						if (overlay != null) {
							overlay.Init(amount, building, level.gameObject, xpSprites);
							overlay.OnFinished = RefreshLevel;
						}
					}
				});
			}
			else {
				//If we're updating directly, we should pop the xp queue and start another flyup animation
				//so that any levels gained since startup become apparent. Doesn't happen too often.
				Session.Instance.Queues.PopPlayerXPQueue();
				
				if (xpSprites != null) {
					foreach (UISprite sprite in xpSprites) {
						//Level text is updated via callback, so it's synchronized with the bar growing
						HOTween.To(sprite, 0.5f, "fillAmount", Session.Instance.Profile.Info.GetXpAsProportionOfNextLevel()).ApplyCallback(CallbackType.OnComplete, RefreshLevel);
					}
				}
			}
		}
	}
	
	//Refreshes the HUD's level. This should be called as soon as the player is guaranteed to be leveled up, so
	//the corresponding level texts and graphics can be updated.
	private void RefreshLevel() {
		int currentLevel = Session.Instance.Profile.Info.GetLevel();
		if (level) {
			level.text = currentLevel.ToString();
		}
	}
}
