/*
 * Shows the end-of-battle results dialog for a TileWorld and routes the user's next step. The
 * static Show fills in the battle result, adds the prefab and assigns World. Unity runs Start
 * later, before the first frame, so Start can use World to pause the battle and play the result
 * sounds and voice. Start also sets up the buttons, queues an optional rate-game prompt and
 * records whether the battle was won. The button handlers then either build a replay from recorded
 * input, rerun the same setup, or go home through the XP dialog or the end of the session.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.torvinex.transition;
using com.torvinex.wolf.model;
using com.torvinex.wolf.comms;
using Logger=com.torvinex.logging.Logger;

public class PostBattleScreen : BaseDialog
{
	// prefab properties --------------------------------
	/// <summary>
	/// Links the UI continue button that confirms the user's choice
	/// </summary>
	[SerializeField] private ButtonSymbol continueButton;

	/// <summary>
	/// Hidden for campaign setups and disabled when the "tutorialfinished" switch lookup returns
	/// null.
	/// </summary>
	[SerializeField] private ButtonSymbol replayButton;

	/// <summary>
	/// Hidden in Start in every case, even when World was never assigned.
	/// </summary>
	[SerializeField] private ButtonSymbol restartButton;

	[SerializeField] private BattleResultRewards rewardArea;

	[SerializeField] private PostBattleTroopXPGain TroopPrefab;

	[SerializeField] private SAPooledUITable TroopGrid;

	// fields -------------------------------------------
	private TileWorld World;
	/// <summary>
	/// Found in Start and null when the world has no BattleDirector, so every use checks it first.
	/// </summary>
	private BattleDirector director;
	[SerializeField] private GameObject ReadyTimeLabelPrefab;

	// initialization -----------------------------------
	protected override void Start()
	{
		base.Start();

		// World is assigned by Show right after the prefab is added. When it is still null, the
		// only step below that runs is hiding the restart button.
		if (World != null)
		{
			World.Paused = true;

			if (WorldView.Current)
			{
				WorldView.Current.RevertTickRate();
			}

			director = World.FindComponent<BattleDirector>();

			if (World.Setup is CampaignWorldSetup && replayButton)
			{
				replayButton.gameObject.SetActive(false);
			}
			
			if (director != null)
			{
				Sound.PostEvent(director.DidUserOrAllyWin() ? "battle_won_sting" : "battle_lost_sting");
			}

			if (Session.Exists && Session.Instance.Profile != null)
			{
				// A null switch lookup is taken to mean the tutorial is unfinished, so replay
				// stays disabled until it exists.
				if (Config.Shared.GetPlayerSwitcheById("tutorialfinished") == null)
				{
					if (replayButton)
					{
						replayButton.Disable();
					}
				}

				// The voice line needs the director to know the result.
				if (director != null)
				{
					StartCoroutine(ResultVoice());
				}

				// Reads Session.Instance.Profile, so it runs only with a profile.
				TryShowRateGamePrompt();
			}

			if (director != null && director.UserWon)
			{
				TryAskForPushNotification();
			}
			
			if (rewardArea != null)
			{
				// Receives the director even when it is null.
				rewardArea.SetUpWon(director);
			}

			GameObjectUtils.SetActiveIfExists(TroopGrid, false);

			// Recorded only with a profile; without a director the battle counts as not won.
			if (Session.HasProfile)
			{
				// For example, a null director records false here even if the battle was won.
				Session.Instance.Profile.Records.LastBattleWonInCurrentSession = director != null && director.UserWon;
			}
		}

		if (restartButton != null)
		{
			restartButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// On a win this waits 5 seconds after the sting posted in Start before speaking. A loss or
	/// retreat plays at once.
	/// </summary>
	private IEnumerator ResultVoice()
	{
		// Send out won/lost event.
		if (director.DidUserOrAllyWin())
		{
			yield return new WaitForSeconds(5.0f);
		}

		// Retreat is the fallback. It is replaced by victory on a win, or by lost when the user
		// did not retreat, so a retreat that was not a win keeps "battle_retreat".
		var sfxEvent = "battle_retreat";
		if (director.DidUserOrAllyWin())
		{
			sfxEvent = "battle_victory";
		}
		else if (!director.UserRetreated)
		{
			sfxEvent = "battle_lost";
		}
		FactionUtils.PostSoundEvent(sfxEvent, true);
	}

	public void BackgroundTapped()
	{
		Debug.Log("skipping");
	}
	
	/// <summary>
	/// Handles clicks on the replay button
	/// </summary>
	public void ReplayClicked()
	{
		// When the user was defending, the battle log opens first and the replay starts from
		// there; without a director the replay starts at once.
		if (director != null && director.UserOnDefense)
		{
			BattleLogDialog.Show(true);//at start of replay show details
		}
		else
		{
			Replay();
		}
	}

	/// <summary>
	/// Does nothing when no replay setup can be built, which is the case when the world has no
	/// InputRecorder.
	/// </summary>
	private void Replay()
	{
		ReplayWorldSetup setup = GetReplaySetup();
		if (setup != null)
		{
			Session.Instance.Scenes.GoToWorldSetup(setup);
		}
	}

	/*
	 * Gets a new world setup to run the current battle as a replay.
	 */
	private ReplayWorldSetup GetReplaySetup()
	{
		// only replay if we saved input data
		InputRecorder recorder = World.FindComponent<InputRecorder>();
		if (recorder != null)
		{
			// create replay setup
			BattleResultTO battleResult = new BattleResultTO();
			// Copies the recorded inputs into the result that the replay will play back.
			recorder.PopulateToTO(battleResult);

			// create defender troop data
			TroopLevelsTO defenderStartingTroops = null;
			// Defender troops are captured only when the whole Defender, Profile and Troops chain
			// is present; otherwise the replay gets null.
			if (World.Setup.Defender != null && World.Setup.Defender.Profile != null && World.Setup.Defender.Profile.Troops != null)
			{
				defenderStartingTroops = World.Setup.Defender.Profile.Troops.PopulateToTroopTO();
			}
			
			ReplayWorldSetup replaySetup = new ReplayWorldSetup(World.Setup.Layout, battleResult, defenderStartingTroops);

			// When the current battle is already a replay, its settings are carried onto the new
			// setup through CopyTo, and the cancel handling below is skipped.
			if (World.Setup is ReplayWorldSetup)
			{
				(World.Setup as ReplayWorldSetup).CopyTo(replaySetup);
			}
			else
			{			
				// A first replay of a live battle starts immediately. Cancelling it restores this
				// world as primary and reopens either the XP dialog, when the attack gave XP, or
				// this results screen.
				replaySetup.ImmediateReplay = true;
				TileWorld finalWorld = World;
				replaySetup.CancelledReplayOverride = () => {
					TileWorld.Primary = World;
					if (director != null && director.UserOnAttack &&
						TileWorldUtils.BattleGaveXP(World))
					{
						PostBattleXPDialog.Show(finalWorld);
					}
					else
					{
						Show(finalWorld);
					}
				};
			}
			return replaySetup;
		}

		return null;
	}

	public void HomeClicked()
	{
		ShowPostBattleXpSequenceOrGoHome();
	}

	private void ShowPostBattleXpSequenceOrGoHome()
	{
		// This local lookup hides the field of the same name.
		BattleDirector director = World.FindComponent<BattleDirector>();
		// The XP dialog is shown only for an attack in an original battle or replay that gave XP.
		// Otherwise the dialog closes and the primary world's session ends.
		if (director != null && director.UserOnAttack
			&& World.Setup.IsOriginalBattleOrReplay()
			&& TileWorldUtils.BattleGaveXP(World))
		{
			PostBattleXPDialog.Show(World);
		}
		else
		{
			Close();
			TileWorld.Primary.WorldSession.OnEndOfSession();
		}
	}


	/// <summary>
	/// All five checks must pass: a win, a rate URL, enough castle level, not already rated, and
	/// enough attacks since the prompt was last dismissed. For example, with rateGameBattleCount 3
	/// and only 2 attacks since dismissal, nothing is queued.
	/// </summary>
	private void TryShowRateGamePrompt()
	{
		var profile = Session.Instance.Profile;
		var userWon = (director != null && director.UserWon);
		var hasUrl = AppUtils.HasRateGameURL();
		var hasRatedGame = profile.HasAlreadyRatedGame();
		var battlesSince = profile.Records.GetAttackCountSinceTime(profile.profileExtraTo.rateGameDismissedTime);
		Logger.LogCh("prompts", "Rate game prompt: Did user win? " + userWon + ", Is there a rate game URL? " + hasUrl + ", Has the user not already rated the game? " + !hasRatedGame + ", Castle level is " + profile.CastleLevel + " and required is " + Config.Globals.rateGameCastleLevel + ", Attack count is " + battlesSince + " and expected is " + Config.Globals.rateGameBattleCount + "");
		if (!userWon || !hasUrl || profile.CastleLevel < Config.Globals.rateGameCastleLevel || hasRatedGame || battlesSince < Config.Globals.rateGameBattleCount)
		{
			Logger.LogCh("prompts", "Criteria are not met to show rate game prompt");
		}
		else
		{
			Logger.LogCh("prompts", "Criteria are met to show rate game prompt - queuein dialog for return to canvas");
			// Queued so that ShowRateGamePrompt runs later, when play returns to the canvas,
			// rather than over this dialog.
			Session.Instance.Queues.QueueCanvasUnique(ShowRateGamePrompt);
		}
	}
	
	/// <summary>
	/// The empty override keeps the base background-close behaviour from running, so only the
	/// buttons leave this screen.
	/// </summary>
	public override void CloseFromBackground()
	{
		// intentionally blank...
	}

	public static void Show(TileWorld world)
	{
		// Runs before the dialog exists, so the result is already populated when Start and the
		// reward area read it.
		world.Setup.PopulateToBattleResult(world);

		GameObject prefab = ResourceLoader.Instance.LoadWithFallback(config => config.uiConfig.postBattle);
		PostBattleScreen dialog = RootUI.AddDialogPrefab<PostBattleScreen>(prefab);
		dialog.World = world;
	}

	private void SetupReturnTime()
	{
		List<Troop3DContainer> allTroops = DialogBackgroundSceneView<TroopSelectView>.Instance.GetActiveTroopContainers();
		
		foreach (Troop3DContainer container in allTroops)
		{
			if (!container.HasTroop)
			{
				continue;
			}
			GameObject go = ResourceLoader.Instantiate(ReadyTimeLabelPrefab) as GameObject;
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			TroopReadyTimeTrackingUI track = go.AddMissingComponent<TroopReadyTimeTrackingUI>();
			track.Setup(container, DialogBackgroundSceneView<TroopSelectView>.Instance.GetCamera());
		}
	}

	/// <summary>
	/// The buttons are keyed by their translated labels. The headline uses the environment-specific
	/// key when it has a translation and falls back to the generic headline otherwise.
	/// </summary>
	private static void ShowRateGamePrompt(CanvasHud hud)
	{
		var buttons = new Dictionary<string, System.Action> {
			{Lang.Tran("rate-game-cancel", "No, thanks!"), Session.Instance.Profile.DismissRateGame},
			{Lang.Tran("rate-game-confirm","Sure!"), () => {
				Session.Instance.Profile.ConfirmRateGame();
				AppUtils.GoToRateGameURL();
			}},
		};
		var headlineKey = "rate-game-headline-" + EnvironmentPrefs.environment;
		var data = new BasicDialog.DialogData("title-headline-1") {
			Title = Lang.Tran("rate-game-title", "Rate Us!"),
			Headline = Lang.HasTran(headlineKey) ? Lang.Tran(headlineKey) : Lang.Tran("rate-game-headline", "Love Rival Kingdoms?"),
			Body = Lang.Tran("rate-game-desc"),
			Buttons = buttons,
		};
		BasicDialog.Show(data);
	}

	public static void TryAskForPushNotification()
	{
	}

	private static void ShowAskForPushNotification(CanvasHud hud)
	{
		PushNotificationUtils.AskForPushNotification ();
	}

	// also goes into battle log but should not be called from battle log
	public void RepeatClicked()
	{
		// Reuses the current setup object as it is, rather than building a replay.
		Session.Instance.Scenes.GoToWorldSetup(World.Setup);
	}
}
