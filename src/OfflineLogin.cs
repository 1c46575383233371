/*
 * Starts play from a fresh session without the login flow: with BattleSelf set it travels into a
 * debug battle against the player's own profile, with rewards filled in and no intro, and
 * otherwise it starts mocked play.
 */
using com.torvinex.wolf.config;
using UnityEngine;

public class OfflineLogin : MonoBehaviour
{
    public bool BattleSelf;

    void Start()
    {
        if (Session.Exists)
        {
            Session.Instance.Destroy();
        }

        App.EnsureInit();

        if (BattleSelf)
        {
            UserProfile profile = Session.Instance.InitUserProfile();

            BattleWorldSetup setup = comms.AttackPlayerCommand.CreateDebugBattleSetup(profile);
            setup.PopulateRewardsForBattleZone();
            setup.BattleIntro = false;

            Session.Instance.Scenes.GoToWorldSetup(setup);
        }
        else
        {
            Session.Instance.StartPlayingMocked();
        }
    }
}
