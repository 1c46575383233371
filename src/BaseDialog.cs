using System;
using System.Collections.Generic;
using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// A dialog on the UI root. Closing removes it from the root and destroys it.
/// </summary>
public class BaseDialog : MonoBehaviour {
	// The frame around the content, with the title.
	public DialogFrame Dialog;

	public event Action<BaseDialog> Closed;

	public virtual bool IsBlocking {
		get { return true; }
	}

	// Whether the dialog's view and close are tracked here; otherwise the dialog tracks them itself.
	protected virtual bool TrackEventsAutomatically {
		get { return true; }
	}

	// The open dialog is the app's screen for crash reports.
	protected virtual void Start() {
		AppCrashDetection.MarkAppScreen(GetType().Name);
		if (TrackEventsAutomatically) {
			Track("app.view");
		}
	}

	// A hook for dialogs with work to do each frame.
	protected virtual void Update() {}

	// A tap beside the dialog closes it, unless the dialog overrides this.
	public virtual void CloseFromBackground() {
		Close();
	}

	public virtual void Close() {
		if (!this) {
			return;
		}
		if (RootUI.Exists) {
			RootUI.Instance.Remove(this);
		}
		Destroy(gameObject);
		if (Closed != null) {
			Closed(this);
		}
		if (TrackEventsAutomatically) {
			TrackCloseEvent();
		}
	}

	protected virtual string GetTrackingAppFunnelPage() {
		return GetType().Name;
	}

	protected virtual void AddTrackingParameters(Dictionary<string, string> parameters) {
		parameters["app_funnel_page"] = GetTrackingAppFunnelPage();
	}

	protected void TrackCloseEvent() {
		Track("app.close");
	}

	void Track(string name) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		AddTrackingParameters(parameters);
		Analytics.TrackEvent(name, parameters);
	}

	protected static T Open<T>() where T : BaseDialog {
		return RootUI.AddDialogPrefab<T>((GameObject) Resources.Load(typeof(T).Name));
	}
}
