/*
 * Moves the player between tile worlds and opens menu screens, owning touch input and the
 * transition overlay while travel runs. GoToWorld stops earlier travel through PrepForTravel,
 * records the destination in the shared flight plan and starts LoadWorldTask. That task lets
 * context action sequences run, departs the current view, fades in a transition, loads a
 * background scene and bundles, builds the WorldView and releases the transition before arrival.
 * Comparing the flight plan's To entry after actions lets a superseded travel stop early.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using comms;
using com.torvinex.apelink;
using com.torvinex.profiler;
using com.torvinex.apelink.editor;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using Logger=com.torvinex.logging.Logger;

public class SceneTransitions : MonoBehaviour
{
    /// <summary>
    /// Caps how many times LoadWorldTask re-evaluates the context for another action sequence;
    /// after 100 rounds loading goes on even if sequences keep appearing.
    /// </summary>
    private const int MAX_PROCESSING_ATTEMPTS = 100;

    /// <summary>
    /// Static, so it holds for the whole process rather than one component; it turns true only at
    /// the very end of LoadWorldTask, so the first completed world load uses the Wolf transition
    /// and progress bar and later loads use UiScene.
    /// </summary>
    static bool worldLoadedThisSessionYet;
    private SceneFlightPlan flightPlan = new SceneFlightPlan();

    /// <summary>
    /// Set by PrepForTravel and cleared by FinishUpTravel or StopForDestroy; OnDestroy reads it to
    /// decide whether touch controls must be restored.
    /// </summary>
    public bool Travelling { get; private set; }

    public bool TravellingOrTransitioning
    {
        get { return Travelling || Transition.Transitioning; }
    }

    /// <summary>
    /// True when a WorldView exists, is active (or allowInactive is set) and shows the same world
    /// as the player's profile.
    /// </summary>
    public bool AtHomeLand(bool allowInactive = false)
    {
        return WorldView.Current && (WorldView.Current.gameObject.activeInHierarchy || allowInactive) &&
               WorldView.Current.World == Session.Instance.Profile.World;
    }

    /// <summary>
    /// Any active view with a world whose setup is not peaceful counts as a battle.
    /// </summary>
    public bool AtBattle()
    {
        return WorldView.Current && WorldView.Current.gameObject.activeInHierarchy &&
               WorldView.Current.World != null &&
               !WorldView.Current.World.Setup.IsPeaceful;
    }

    /// <summary>
    /// A pending defence replay takes priority; only when PlayAttackedReplayIfExists returns null
    /// does travel go to the home world.
    /// </summary>
    public Coroutine GoToHomeOrLastAttack()
    {
        return PlayAttackedReplayIfExists() ?? GoToHomeWorld();
    }

    /// <summary>
    /// Returns null when there is no profile or no auto-replayable defence, so the caller can fall
    /// back with the null-coalescing operator.
    /// </summary>
    Coroutine PlayAttackedReplayIfExists()
    {
        if (Session.HasProfile)
        {
            BattleResultTO lastAttack = UserProfile.Current.Records.TryGetAutoReplayableDefence();

            if (lastAttack != null)
            {
                return comms.ReplayAttackCommand.StartUserBeingAttacked(lastAttack);
            }
        }

        return null;
    }

    public Coroutine GoToHomeWorld(Action onFinished = null)
    {
        UserProfile profile = Session.Instance.InitUserProfile();
        return GoToWorld(profile.World, onFinished);
    }

    /// <summary>
    /// Builds a new TileWorld from the setup on every call, so two calls with one setup do not
    /// share world state.
    /// </summary>
    public Coroutine GoToWorldSetup(WorldSetup worldSetup, Action onFinished = null, Transition.Lock transition = null)
    {
        TileWorld world = new TileWorld(worldSetup);
        return GoToWorld(world, onFinished, transition);
    }

    /// <summary>
    /// Direct World traveling initiated via normal game button pressing flows - battle or world scene change.
    /// Note this is separate from the Preload->Load Actions activated travel
    /// </summary>
    /// <param name="world">What to load</param>
    /// <param name="onFinished">The callback</param>
    /// <param name="transition">The transition lock</param>
    /// <returns>A running coroutine</returns>
    public Coroutine GoToWorld(TileWorld world, Action onFinished = null, Transition.Lock transition = null)
    {
        // PrepForTravel stops every coroutine on this component, including an earlier
        // LoadWorldTask, before the new task starts, and the World is set on the new To entry
        // before that task reads it.
        AppCrashDetection.MarkAppScreen(world.Setup.ToString());
        PrepForTravel(SceneType.TileWorld).World = world;
        return StartCoroutine(LoadWorldTask(world, onFinished, transition));
    }

    IEnumerator LoadWorldTask(TileWorld world, Action onFinished = null, Transition.Lock transition = null)
    {
        // Load a world, but do not allow foreign Actions to be activated
        // We have preload now to take care of pre action state
        // Anyone using this method needs to listen for actions as well.
        TileWorld prevWorld = TileWorld.Primary;
        // The new world stays paused until its view is about to load, and it is made Primary now
        // so that context evaluation below sees the destination.
        world.Paused = true;
        TileWorld.Primary = world;

        // ADD THIS CONTEXT AND ACTIONS TO THE STACK
        PreWorldLoadContext context = new PreWorldLoadContext
        {
            worldType = world.Setup.GetWorldType()
        };

        Logger.InfoCh("actions", "Loading world. Pushing context ", context);

        Session.Instance.Context.PushContext(context);

        bool actions = false;
        // Keeps a reference to this travel's destination entry; a later SwitchDestination replaces
        // flightPlan.To, which the check after the actions detects.
        SceneFlightPlan.SceneData flightTo = flightPlan.To;
        for (int i = 0; i < MAX_PROCESSING_ATTEMPTS; i++)
        {
            // Touch is switched on each round so a running action sequence can take input, and
            // switched off again once it ends.
            RootUI.Instance.TouchControlsEnabled = true;
            // A null result means no context sequence is active, which ends the loop and lets
            // loading continue.
            ActionSequence runningSequence = Session.Instance.Context.ReevaluateContext();

            // While there is an active action sequence, wait for it to end
            if (runningSequence != null)
            {
                Logger.InfoCh("actions", "Waiting for action sequence", i, "of", MAX_PROCESSING_ATTEMPTS, "to finish");
                while (!runningSequence.Ended)
                {
                    yield return null;
                }

                RootUI.Instance.TouchControlsEnabled = false;
                Logger.InfoCh("actions", "Action sequence finished, continuing to load world");

                actions = true;
            }
            else
                // If no more active context sequences, move on to load world
            {
                break;
            }


        }
        // Touch stays off for the rest of the travel, also when no sequence ran.
        RootUI.Instance.TouchControlsEnabled = false;

        // REMOVE THIS CONTEXT AND ACTIONS FROM THE STACK
        Session.Instance.Context.RemoveContext(context);

        // Set only when at least one action sequence ran, so the supersede check below is skipped
        // for a plain travel.
        if (actions)
        {
            // If another scene has come in since this one began loading - don't fire the rest of this
            if (flightTo != flightPlan.To)
            {
                Logger.InfoCh("actions", "Load world " + world.Setup + " ran action to load " + flightPlan.To.Type + ". Cancelling previous " + flightTo.Type);

                // A lock handed in by the caller is released, as this travel will not end it.
                if (transition != null)
                {
                    transition.Release();
                }
                yield break;
            }

            Logger.InfoCh("actions", "Load world " + world.Setup + " but some action is running on Preload.");
            // Load the world anyway - assume we are getting sucked into an action type context.
        }

        // The previous world is made Primary again for the departure step; the destination becomes
        // Primary once the transition has faded in.
        if (prevWorld != null)
        {
            TileWorld.Primary = prevWorld;
        }

        // Dialogs are closed before the current view departs, so none stays open over the scene
        // swap.
        RootUI.Instance.CloseAllDialogs();

        if (WorldView.Current)
        {
            // The shuttle departs by default and stays only when the destination is a campaign
            // world in which the user is the defender.
            WorldView.Current.ShuttleShouldDepart = true;

            if (world.Setup is CampaignWorldSetup)
            {
                CampaignWorldSetup setup = world.Setup as CampaignWorldSetup;
                if (setup.Campaign != null && setup.Campaign.userIsDefender)
                {
                    WorldView.Current.ShuttleShouldDepart = false;
                }
            }
        }

        if (WorldView.Current)
        {
            yield return StartCoroutine(DepartFromCurrentScene());
        }

        // A lock passed in by the caller is reused; otherwise one is made here, Wolf for the first
        // world load of the process and UiScene afterwards.
        if (transition == null)
        {
            transition = Transition.Show(
                worldLoadedThisSessionYet
                ? TransitionType.UiScene
                : TransitionType.Wolf
            );
        }

        // The scene swap waits until the transition has finished fading in.
        yield return null; // let Update() run once
        while (Transition.State == TranstionState.FadingIn)
        {
            yield return null;
        }

        // The profiler record is keyed by the setup's runtime type name, so loads of the same
        // setup type share one analytic name.
        string analyticname = "world-" + world.Setup.GetType();
        LoadTimeProfiler.StartAnalyticRecord(analyticname);

        TileWorld.Primary = world;

        if (WorldView.Current)
        {
            WorldView.Current.DestroyBackground();
        }

        yield return null; // allow cleanup to carry out

        // Only unloads on low-memory devices and only once a previous scene exists: the first
        // SwitchDestination leaves From null, so the first travel never unloads.
        yield return StartCoroutine(UnloadUnusedAssetsIfRequired());

        // Stays true when canvas display is off or no scene bundle resolves for the world's
        // faction, in which case the Blank scene is loaded.
        bool loadBlank = true;

        if (GameFeatures.Instance.Display_Canvas)
        {
            // try to load background scene...
            CanvasConfig canvasConfig = world.Setup.GetCanvasConfig();
            var setup = world.Setup;
            FactionConfig worldFaction = setup.GetWorldFaction();
            FactionSceneBundle sceneBundle = FactionUtils.Resolve(canvasConfig.sceneBundle, worldFaction);

            Logger.InfoCh("asset", "Using canvas config " + ((canvasConfig == null) ? "NULL" : canvasConfig.id)
                                   + " world faction " + ((worldFaction == null) ? "NULL" : worldFaction.id)
                                   + " sceneBundle.scene " + ((sceneBundle == null) ? "NULL" : sceneBundle.scene));

            if (sceneBundle != null)
            {
                yield return ResourceLoader.Instance.LoadSceneAsync(sceneBundle.scene);
                loadBlank = false;
            }
        }

        // just load an empty background scene so there's something to look at
        if (loadBlank)
        {
            yield return Application.LoadLevelAsync("Blank");
        }

        yield return null; // let new scene set itself up

        // Pre-load of anything prefab dependent
        yield return StartCoroutine(world.WorldSession.OnBeforeWorldViewLoaded());

        world.Paused = false;
        WorldView.ClearCurrent();
        // For a section in progress the bundle name becomes display text: for example
        // "troop_scout.assetbundle" gives the key "bundle-troop_scout-name" with fallback "Scout",
        // formatted with the section percentage.
        yield return StartCoroutine(WorldView.PreLoadBundlesTask(world, (overallProgress, sectionProgress, bundleName) =>
        {
            if (sectionProgress > 0.0f && sectionProgress < 1.0f)
            {
                // make them nice-looking human readable strings first
                string message = bundleName.Replace(".assetbundle", string.Empty);
                string troopName = message.Replace("troop_", string.Empty);
                troopName = troopName.Substring(0, 1).ToUpper() + troopName.Substring(1).ToLower();

                string bundleLocKey = "bundle-" + message + "-name";
                string troopLocKey = "loading-bundle";

                // look up localized strings
                string bundleStringified = Lang.Tran(bundleLocKey, troopName);
                Dictionary<string, string> formatArgs = new Dictionary<string, string>();
                formatArgs.Add("BundleName", bundleStringified);
                formatArgs.Add("Progress", StringUtils.Percent(sectionProgress));
                string finalString = Lang.Tran(troopLocKey, formatArgs, "Downloading [BundleName] [Progress]");

                Transition.SetText(finalString);
            }

            if (!worldLoadedThisSessionYet)
            {
                // On the first load bundle progress fills the bar up to 75%, so an overall 0.4
                // shows as 0.3; the bar is then set to 80% before the view loads and 90% once it
                // is ready.
                Transition.SetProgress(overallProgress * 0.75f); // up to 75% (leaving room for WorldView.Load^^)
            }
        }));

        Transition.SetText(world.Setup.GetLoadingString());

        if (!worldLoadedThisSessionYet)
        {
            Transition.SetProgress(0.8f);
        }

        WorldView.LoadWorldView();
        while (!WorldView.IsReady())
        {
            yield return null;
        }

        if (!worldLoadedThisSessionYet)
        {
            Transition.SetProgress(0.9f);
        }

        LoadTimeProfiler.EndAnalyticRecord(analyticname);
        yield return StartCoroutine(world.WorldSession.OnAfterWorldViewLoaded(WorldView.Current));
        // The lock is released before the arrival step, so arrival plays on screen; FinishUpTravel
        // then clears Travelling and restores touch.
        transition.Release();

        yield return StartCoroutine(WorldView.Current.OnViewArrival(flightPlan));
        FinishUpTravel();

        // onFinished runs a frame after arrival, and the static flag is set only after it returns.
        yield return null; // ensure camera & shuttle positions are updated before any AIR VC

        // notify script should we want to show any UI after loading
        if (onFinished != null)
        {
            onFinished();
        }

        worldLoadedThisSessionYet = true;
    }

    /// <summary>
    /// Opens the battle select dialog without travelling and returns null, so no coroutine is
    /// started.
    /// </summary>
    public Coroutine GoToWorldMap()
    {

        BattleSelectDialog.Show(false);
        return null;
    }

    /// <summary>
    /// Checks run in order: alliances disabled by flag, alliances still locked, already a member, a
    /// pending membership request, and otherwise the join dialog.
    /// </summary>
    public void GoToAllianceMenu()
    {
        if (ClientFeatureFlags.IsFeatureEnabled(ClientFeatureFlags.ClientFeatureType.DisableAlliances))
        {
            BasicDialog.Show(Lang.Tran("alliances-disabled", "Alliances are not currently available"));
            return;
        }

        if (!AllianceUtils.AreAlliancesUnlocked())
        {
            WaitingJoinAllianceDialog.Show();
        }
        else if (Session.Instance.Profile.InAlliance)
        {
            AllianceHubDialog.Show(Session.Instance.Profile.Alliance);
        }
        else if (Session.Instance.Profile.MembershipRequest != null &&
                 Session.Instance.Profile.MembershipRequest.status ==
                 AllianceMembershipRequestTO.AllianceMembershipStatus.Requested)
        {
            WaitingJoinAllianceDialog.Show();
        }
        else
        {
            JoinAllianceDialog.Show();
        }
    }

    public void GoToTeamScreen()
    {
        TroopSelectorDialog.ShowTeamScreen();
    }

    /// <summary>
    /// Departure is played only when the current view is visible; otherwise the coroutine ends at
    /// once.
    /// </summary>
    IEnumerator DepartFromCurrentScene()
    {
        if (WorldView.Current && WorldView.Current.Visible)
        {
            yield return StartCoroutine(WorldView.Current.OnViewDeparture(flightPlan));
        }
    }

    /// <summary>
    /// Stops all coroutines on this component, marks travel as started, moves the flight plan to
    /// the target and disables touch, returning the new To entry for the caller to fill.
    /// </summary>
    SceneFlightPlan.SceneData PrepForTravel(SceneType targetSceneType)
    {
        StopAllCoroutines();
        Travelling = true;
        flightPlan.SwitchDestination(targetSceneType);
        RootUI.Instance.TouchControlsEnabled = false;
        Logger.Info("Prepping for scene flight: " + targetSceneType);
        return flightPlan.To;
    }

    void FinishUpTravel()
    {
        Travelling = false;
        RootUI.Instance.TouchControlsEnabled = true;
        Logger.Info("Finished up scene travel");
    }

    /// <summary>
    /// Unlike OnDestroy, this also stops the current view's coroutines and clears Travelling, so
    /// touch is restored only once.
    /// </summary>
    public void StopForDestroy()
    {
        StopAllCoroutines();
        if (WorldView.Current)
        {
            WorldView.Current.StopAllCoroutines();
        }
        if (Travelling && RootUI.Exists)
        {
            Travelling = false;
            RootUI.Instance.TouchControlsEnabled = true;
        }
    }

    void OnDestroy()
    {
        if (Travelling && RootUI.Exists)
        {
            RootUI.Instance.TouchControlsEnabled = true;
        }
    }

    IEnumerator UnloadUnusedAssetsIfRequired()
    {
        // if we're running low on memory, clear out any assets we're no longer using
        if (WolfDevice.IsLowMemory && flightPlan.From != null)
        {
            AsyncOperation operation = Resources.UnloadUnusedAssets();
            while (!operation.isDone)
            {
                yield return null;
            }
        }
    }

    public Coroutine WaitForSaveTransitionAnd(BattleDirector battle, Action callback)
    {
        return StartCoroutine(WaitForSaveTransitionTask(battle, callback));
    }

    /// <summary>
    /// Keeps a Default transition up while the battle's save is in progress, skipping the wait
    /// under mocked comms; the callback runs while the transition is still shown, and the lock is
    /// released after it.
    /// </summary>
    IEnumerator WaitForSaveTransitionTask(BattleDirector battle, Action callback)
    {
        // show a wait dialog whilst we await any pending save request from the server,
        // to ensure there aren't any changes we don't know about yet
        Transition.Lock transition = Transition.Show(TransitionType.Default);
        while (battle.SaveState == BattleSaveState.Saving && !DeviceSettings.MockedComms)
        {
            yield return null;
        }

        if (callback != null)
        {
            callback();
        }

        transition.Release();
    }
    #region Space Bridge

    public void ShowSpaceBridgeDialog(bool withShop = false)
    {
        StartCoroutine(ShowSpaceBridgeDialogTask(withShop));
    }

    /// <summary>
    /// Fades in a UiScene transition, preloads the space bridge with progress and text routed to
    /// the overlay, loads and registers the dialog prefab, then releases the transition before any
    /// low-memory unload.
    /// </summary>
    IEnumerator ShowSpaceBridgeDialogTask(bool withShop)
    {
        Transition.Lock transition = Transition.Show(TransitionType.UiScene);

        yield return null; // let Update() run once
        while (Transition.State == TranstionState.FadingIn)
        {
            yield return null;
        }

        yield return SpaceBridgeDialog.Preload(delegate (float totalProgress, float smallProgress, string message)
        {
            Transition.SetProgress(totalProgress);
            Transition.SetText(message);
        });

        var prefab = ResourceLoader.Instance.LoadWithFallback(gc => gc.uiConfig.spaceBridgeDialog);
        RootUI.AddDialogPrefab<SpaceBridgeDialog>(prefab);

        transition.Release();
        yield return StartCoroutine(UnloadUnusedAssetsIfRequired());

        if (withShop)
        {
            // Picks the first shop category with at least one item that has a chest; when none
            // matches, no shop is shown.
            ShopCategory cat = Config.Shared.shopCategories.FirstOrDefault(c =>
                ArrayUtils.Exists(c.items, a => a.chest != null)
            );

            if (cat != null)
            {
                ShopDialog.ShowCategory(cat);
            }
        }
    }

    public void GoToBattleSelectScreenFromBattle(bool campaign)
    {
        StartCoroutine(GoToBattleSelectScreen(campaign));
    }

    /// <summary>
    /// Waits one frame before showing the dialog; the campaign flag is passed as the second
    /// argument and its negation as the first.
    /// </summary>
    IEnumerator GoToBattleSelectScreen(bool campaign)
    {
        yield return null;
        BattleSelectDialog.Show(!campaign, campaign);
    }

    public void GoToRaidScreenFromBattle()
    {
        StartCoroutine(GoToRaidScreen());
    }

    /// <summary>
    /// Shows the war dialog after one frame; when the dialog or the player's alliance is missing,
    /// travel goes home at once, and otherwise closing the dialog goes home unless it reports stay.
    /// </summary>
    IEnumerator GoToRaidScreen()
    {
        yield return null;
        GameObject dialogObject = Session.Instance.Contests.War.ShowMainDialog();

        AllianceLeagueRaidDialog map = null;
        if (dialogObject != null && Session.Instance.MyAlliance != null)
        {
            map = dialogObject.GetComponent<AllianceLeagueRaidDialog>();
        }
        if (map != null)
        {
            map.OnClosedDialog += delegate (bool stay)
            {
                if (!stay) GoToHomeWorld();
            };
        }
        else
        {
            GoToHomeWorld();
        }
    }

    #endregion

}
