using UnityEngine;

/// <summary>
/// The application: loads the game config and the language once, keeps the error queue, and
/// restarts by reloading the Main scene.
/// </summary>
public class App : MonoBehaviour {
	static App instance;
	static bool initialised;

	public ErrorQueue Errors { get; } = new ErrorQueue();

	public static App Instance {
		get {
			if (!instance) {
				instance = new GameObject("App").AddComponent<App>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public static void EnsureInit() {
		if (initialised) {
			return;
		}
		Config.Load(((TextAsset) Resources.Load("GameConfig")).text);
		Lang.Load(DeviceSettings.Language);
		initialised = true;
	}

	public static void LoadScene(string name) {
		Application.LoadLevel(name);
	}

	public void Restart() {
		if (Session.Exists) {
			Session.Instance.Destroy();
		}
		initialised = false;
		LoadScene("Main");
	}
}
