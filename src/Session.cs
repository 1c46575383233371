using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// The player's session: one kept object holding scene travel, the profile, the context stack and
/// the contests. Destroying it ends the session.
/// </summary>
public class Session : MonoBehaviour {
	static Session instance;

	public UserProfile Profile { get; private set; }
	public SceneTransitions Scenes { get; private set; }
	public ContextManager Context { get; } = new ContextManager();
	public ContestManager Contests { get; } = new ContestManager();
	public NetworkManager Network { get; } = new NetworkManager();
	public SessionQueues Queues { get; } = new SessionQueues();
	public ChatManager Chat { get; } = new ChatManager();
	public ActionRunner Actions { get; } = new ActionRunner();

	public static bool Exists {
		get { return instance; }
	}

	public static bool HasProfile {
		get { return Exists && instance.Profile != null; }
	}

	public static Session Instance {
		get {
			if (!instance) {
				GameObject go = new GameObject("Session");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<Session>();
				instance.Scenes = go.AddComponent<SceneTransitions>();
			}
			return instance;
		}
	}

	public Alliance MyAlliance {
		get { return Profile == null ? null : Profile.Alliance; }
	}

	public void Destroy() {
		Scenes.StopForDestroy();
		if (RootUI.Exists) {
			RootUI.Instance.CloseAllDialogs();
			RootUI.Instance.TouchControlsEnabled = false;
		}
		Destroy(gameObject);
		instance = null;
	}

	public UserProfile InitUserProfile() {
		if (Profile == null) {
			Play(((TextAsset) Resources.Load("MockedProfile")).text);
		}
		return Profile;
	}

	// The session's own player; the server's clock is the one that came with its profile.
	void Play(string profile) {
		Profile = UserProfile.FromJson(profile);
		Contests.War.Populate(Profile.Data);
		ServerTime.Instance.Sync(Profile.Data.serverTime);
	}

	/// <summary>
	/// Logs in at the environment's server and plays the player it answers. A failed login
	/// restarts the game, which then shows the error.
	/// </summary>
	public void StartPlayingOnline(string environment, int attempt, bool firstAttempt, Transition.Lock transitionLock) {
		Logger.Info("Logging in at " + environment + ", attempt " + attempt);
		StartCoroutine(Network.Login(profile => {
			Play(profile);
			transitionLock.Release();
			Scenes.GoToHomeOrLastAttack();
		}, error => {
			transitionLock.Release();
			App.Instance.Errors.Push(new ErrorIncident(2, Lang.Tran("error-login", "Could not reach the game server") + ": " + error));
			App.Instance.Restart();
		}));
	}

	public void StartPlayingMocked() {
		InitUserProfile();
		Scenes.GoToHomeOrLastAttack();
	}
}
