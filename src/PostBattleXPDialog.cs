/*
 * Plays the post-battle troop experience sequence and then ends the session. Show loads the troop
 * background scene under a transition, adds this dialog and assigns world. Start launches DoSetup,
 * which waits for the fade-in, rebuilds the battle result, fills a queue of troop XP entries and
 * queues automatic upgrade attempts. TroopXP animates one entry at a time, and each
 * OnFinishedUpdate calls ProcessQueue, which starts the next entry or the final wait. Update reads
 * the mouse to fast-forward, skip or finish, and once finished is set it calls StartEnd, which may
 * show a war screen before FinishEnd closes the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Logger=com.torvinex.logging.Logger;
using com.torvinex.wolf.controller.data;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using com.torvinex.transition;
using com.torvinex.wolf.util;
using SpaceEvents;

public class PostBattleXPDialog : BaseDialog
{
    public Action OnConfirm;
    
    [SerializeField]
    private PostBattleTroopXPGain TroopXP;
    
    [SerializeField]
    private UILabel XPRecieved;

    /// <summary>
    /// Filled once in SetupTroops and drained one entry per ProcessQueue call.
    /// </summary>
    private Queue<TroopExperienceEarnedTO> XPQueue;

    public bool Confirmed { get; private set; }

    /// <summary>
    /// -1 means the button is not held. Zero or more is how long it has been held this press, and
    /// it switches waits and animations to fast-forward.
    /// </summary>
    private float timePressing = -1f;

    /// <summary>
    /// Set once the queue is empty, so that a mouse release during the final wait ends the sequence
    /// early.
    /// </summary>
    private bool hasFinishedSequence;

    /// <summary>
    /// Becomes true with no troops, after the final wait, or on a release after the sequence.
    /// Update then calls StartEnd once.
    /// </summary>
    private bool finished;

    private BattleResultTO battleResult;
    
    /// <summary>
    /// Gates Update and ConfirmSelectionIfLegal until DoSetup has populated everything.
    /// </summary>
    private bool finishedSetup;
    private Troop3DContainer trackedTroopContainer;

    /// <summary>
    /// Cleared at the top of each Update. A zero delay therefore applies only if ProcessQueue runs
    /// in the same frame as the skip tap.
    /// </summary>
    private bool didSkip;

    // initialization -----------------------------------
    protected override void Start()
    {
        base.Start();
        Setup();
    }

    private void Setup()
    {
        StartCoroutine(DoSetup());
    }

    private IEnumerator DoSetup()
    {
        // Subscribed before any troop starts, so each finished animation advances the queue.
        TroopXP.OnFinishedUpdate += ProcessQueue;

        // The transition lock is held while the scene is built behind it and released once the
        // label is set.
        Transition.Lock transition = Transition.Show(TransitionType.UiScene);

        yield return null;

        while (Transition.State == TranstionState.FadingIn)
        {
            yield return null;
        }

        int xp = 0;
        if (world != null)
        {
            world.Paused = true;
            
            if (WorldView.Current)
            {
                WorldView.Current.RevertTickRate();
            }

            BattleDirector director = world.FindComponent<BattleDirector>();
            // Assumes the world has a BattleDirector whenever world is set.
            battleResult = director.Setup.PopulateToBattleResult(director.World);
            var xpEarned = battleResult.troopsExperienceEarned;
            if (xpEarned.Length > 0)
            {
                // The label shows only the first troop's earned XP.
                xp = xpEarned[0].xpEarned;
                SetupTroops(xpEarned, director.UserWon);
            }
            else
            {
                // No troop to play, so the dialog ends as soon as setup finishes.
                finished = true;
            }
        }

        // The label is hidden when xp is 0, which includes a null world or no entries.
        GameObjectUtils.SetActiveIfExists(XPRecieved, xp > 0);
        if (XPRecieved != null)
        {
            var replacements = new Dictionary<string, string>();
            replacements["xp"] = xp.ToString();
            XPRecieved.text = Lang.Tran("xp-recieved", replacements, "+[xp] Experience Recieved");
        }

        transition.Release();

        finishedSetup = true;
    }

    /// <summary>
    /// Starts from the troop's current level and walks up through every next level it already has
    /// the xp for. A level without a stage evaluates its requirements and enqueues an instant
    /// upgrade on success. A staged level may queue a workshop prompt, and then the walk stops. For
    /// example, with xp 250 and next levels needing 100, 200 and 300, it handles the first two and
    /// stops at the third.
    /// </summary>
    public bool TryUpgrade(TroopLevelTO ownedTroop, bool hasQueuedWorkshopPrompt)
    {
        if (ownedTroop != null)
        {
            var ownedTemplate = TroopUtils.GetTemplate(ownedTroop);
            var nextTemplate = TroopUtils.GetNextLevel(ownedTemplate);
            while (nextTemplate != null && nextTemplate.xpRequired <= ownedTroop.xp)
            {
                if (nextTemplate.troopStage == null)
                {
                        var levelPred = Requirements.GetTroopPredicate(nextTemplate,Session.Instance.Profile);
                        Requirements.Eval(levelPred).Act(result => {
                            if (result.Success)
                            {
                                var template = TroopUtils.GetTemplate(ownedTroop);
                                if (template != null)
                                {
                                    comms.UpgradeTroopInstantCommand.CreateAndEnqueue(ownedTroop);
                                }
                            }
                        });
                }
                else
                {
                    // A prompt is considered only when no upgrade stage has started and no earlier
                    // troop has already queued one.
                    if (ownedTroop.upgradeStageStartTime == 0 && !hasQueuedWorkshopPrompt)
                    {
                        hasQueuedWorkshopPrompt = WorkshopPrompt.ConsiderShowing(ownedTemplate);
                    }
                    break;
                }
                nextTemplate = TroopUtils.GetNextLevel(nextTemplate);
            }
        }
        return hasQueuedWorkshopPrompt;
    }

    public void OnDestroy()
    {
    }

    private void ConfirmSelection()
    {
    }

    public void ConfirmSelectionIfLegal()
    {
        if (finishedSetup)
        {            
            ClearQueue();
            Close();
        }
    }

    public TileWorld world;

    // static methods -----------------------------------

    public static void Show(TileWorld world)
    {
        // world is assigned right after the prefab is added, so it is set by the time Start runs
        // DoSetup.
        ResourceLoader.Instance.LoadAsyncWithTransition(config => config.uiConfig.postBattleTroopView, backgroundPrefab => {
            DialogBackgroundSceneView<TroopSelectView>.Ensure(backgroundPrefab as GameObject, true);
            
            GameObject prefab = ResourceLoader.Instance.LoadWithFallback(config => config.uiConfig.postBattleXPDialog);
            PostBattleXPDialog dialog = RootUI.AddDialogPrefab<PostBattleXPDialog>(prefab);
            dialog.world = world;
        });
    }

    public override void CloseFromBackground()
    {
        // intentionally blank...
    }
    
    private void ProcessQueue(PostBattleTroopXPGain item)
    {
        // After a skip tap the next troop starts without the configured delay.
        ProcessQueue(didSkip ? 0 : GameFeatures.Instance.PostBattle_DelayBetweenTroops);
    }

    private void ProcessQueue(float delay)
    {   
        if (XPQueue != null && XPQueue.Count > 0)
        {
            TroopExperienceEarnedTO troop = XPQueue.Dequeue();
            // Every entry is played on the same single tracked container.
            StartCoroutine(ShowTroopXP(trackedTroopContainer, troop, delay));
        }
        else
        {
            StartCoroutine(WaitAndClose());
            hasFinishedSequence = true;
        }
    }
    
    /// <summary>
    /// Counts unscaled time, so game time scaling does not affect it. While the button is held,
    /// time advances by the fast-forward scale; for example, a 1 s delay with scale 3 takes about
    /// 0.33 s held.
    /// </summary>
    private IEnumerator WaitLogic(Troop3DContainer container, float delay)
    {
        float t = 0;
        while (t < delay)
        {
            if (timePressing >= 0f)
            {
                t += Time.unscaledDeltaTime * GameFeatures.Instance.PostBattle_DelayBetweenTroopsFastForwardScale;
            }
            else
            {
                t += Time.unscaledDeltaTime;
            }
            yield return null;
        }
    }

    private IEnumerator WaitAndClose()
    {
        float delay = GameFeatures.Instance.PostBattle_DelayAfterLastTroop;

        yield return StartCoroutine(WaitLogic(trackedTroopContainer, delay));

        finished = true;
    }

    private IEnumerator ShowTroopXP(Troop3DContainer container, TroopExperienceEarnedTO troop, float delay)
    {
        yield return StartCoroutine(WaitLogic(container, delay));

        // The container is first switched to this troop's template. TroopXP is then set up from
        // the troop's pre-battle level plus the XP it earned.
        container.Setup(Config.Shared.GetTroopById(troop.troopId));

        TroopXP.Troop3DContainer = container;
        TroopXP.Setup(world.BattleDirector.Setup.PreBattleTroopLevels.Find(a => a.troopId == troop.troopId),troop.xpEarned, true);
        TroopXP.StartUpdate();
    }

    private void ClearQueue()
    {
        if (XPQueue != null && XPQueue.Count > 0)
        {
            XPQueue.Dequeue();
        }
        
        // Unsubscribing stops later animation completions from restarting the queue after closing.
        TroopXP.OnFinishedUpdate -= ProcessQueue;
    }
    
    private void SetupTroops(TroopExperienceEarnedTO[] troops, bool victory)
    {
        // Only one container is set up, and it shows every troop in turn.
        DialogBackgroundSceneView<TroopSelectView>.Instance.SetUp(1);
        trackedTroopContainer = DialogBackgroundSceneView<TroopSelectView>.Instance.GetActiveTroopContainers()[0];
        
        TroopTemplate template = Config.Shared.GetTroopById(troops[0].troopId);
        
        trackedTroopContainer.TapIntercept = () => {};
        trackedTroopContainer.Setup(template);

        if (troops.Length > 0 && XPQueue == null)
        {
            XPQueue = new Queue<TroopExperienceEarnedTO>();
            foreach (var troop in troops)
            {
                XPQueue.Enqueue(troop);
            }
        }
        
        // hasQueuedWorkshopPrompt is passed from troop to troop, so the troops share one workshop
        // prompt between them.
        Session.Instance.Queues.QueueNonBattle(delegate {
            bool hasQueuedWorkshopPrompt = false;
            foreach (var troop in troops)
            {
                if (Session.HasProfile && Session.Instance.Profile.Troops != null)
                {
                    var troopLevel = Session.Instance.Profile.Troops.GetTroopLevelByTroopId(troop.troopId);
                    if (troopLevel != null)
                    {
                        hasQueuedWorkshopPrompt = TryUpgrade(troopLevel, hasQueuedWorkshopPrompt);
                    }
                }
            }
        },null);
        
        finished = troops.Length == 0;
        // The first troop waits the before-first delay. Later troops use the between-troops delay
        // through the event handler.
        ProcessQueue(GameFeatures.Instance.PostBattle_DelayBeforeFirstTroop);
    }

    private bool hasFinished;

    
    
    protected override void Update()
    {
        // hasFinished stops all input handling once StartEnd has begun.
        if (finishedSetup && !hasFinished)
        {
            didSkip = false;
            
            base.Update();

            if (Input.GetMouseButton(0))
            {
                if (timePressing < 0)
                {
                    timePressing = 0;
                }
                timePressing += Time.deltaTime;
            }
            else
            {
                // Releasing within 0.5 s of pressing counts as a tap and skips the current troop's
                // animation. For example, a 0.3 s press skips, while a 1 s hold only ends
                // fast-forward.
                if (timePressing < 0.5f && timePressing >= 0)
                {
                    didSkip = true;
                    TroopXP.DoFinish();
                }
                timePressing = -1;
            }

            if (trackedTroopContainer != null)
            {
                trackedTroopContainer.SetSpeed(timePressing < 0 ? 1f : GameFeatures.Instance.PostBattle_FastForwardAnimationSpeed);
            }
            if (TroopXP != null)
            {
                TroopXP.SetFastForward(timePressing >= 0);
            }

            if (hasFinishedSequence && Input.GetMouseButtonUp(0))
            {
                finished = true;
            }

            if (finished && !hasFinished)
            {
                hasFinished = true;
                StartEnd();
            }
        }
    }

    private void StartEnd()
    {
        if (trackedTroopContainer != null)
        {
            trackedTroopContainer.SetSpeed(1f);
            trackedTroopContainer.gameObject.SetActive(false);
        }
        
        // Stops any pending delay or final wait so that none of them sets state after the end has
        // started.
        StopAllCoroutines();
            
        var director = world.BattleDirector;
        var wsetup = world.Setup as PVPWorldSetup;
        // War screens apply only to PVP setups attached to a contest node.
        if (director != null && wsetup != null && !String.IsNullOrEmpty(wsetup.ContestNodeId))
        {
            var war = Session.Instance.Contests.War;
            // A win with no alliance falls to the branch below and is checked for strikes like a
            // loss.
            if (director.UserWon && Session.Instance.MyAlliance != null)
            {
                // check if the player won a battle against the alliance leader
                var progress = war.GetProgressOfAlliance(Session.Instance.Profile.Alliance.Id);
                // The defender is compared with the last entry of the alliance's progress nodes.
                var node = progress.nodes[progress.nodes.Length - 1];
                if (wsetup.Defender.Clide == node.clide)
                {
                    var post = PostWarBattleScreen.ShowLeaderDefeated(world);
                    // These screens call FinishEnd when they close, and the return skips the
                    // direct call below.
                    post.Closed += FinishEnd;
                    return;
                }
            }
            else
            {
                // check if the player lost the battle and it was a raid (raids have only one attack for the node)
                int strikesLeft = war.GetNumberOfStrikesRemainingForPlayer(Session.Instance.Profile.Clide);
                if (strikesLeft <= 0)
                {
                    var post = PostWarBattleScreen.ShowRaidFailed(world);
                    post.Closed += FinishEnd;
                    return;
                }
            }
        }
        FinishEnd();
    }

    /// <summary>
    /// The optional parameter lets this serve as the Closed handler. It ends the session, then
    /// closes through ConfirmSelectionIfLegal, which also clears the queue subscription.
    /// </summary>
    private void FinishEnd(object unused = null)
    {
        TileWorld.Primary.WorldSession.OnEndOfSession();
        if (TroopXP != null)
        {
            TroopXP.gameObject.SetActive(false);
        }
        ConfirmSelectionIfLegal();
    }
}
