/*
 * Lets the player enter an account recovery code and asks the server for the matching login. On
 * success the stored auth settings are replaced with the returned credential and the app restarts;
 * otherwise a fading error message is shown. ConfirmClicked rejects blank input and starts
 * RecoverLoginCoroutine on the Session rather than on this dialog, so the request's coroutine
 * belongs to Session. The coroutine keeps a loading transition on screen until the reply arrives
 * and at least three seconds have passed.
 */
using System.Collections;
using Fabric.Answers;
using SA.Analytics;
using SA.Common.Animation;
using SA.Common.Models;
using SA.Common.Pattern;
using SA.Common.Util;
using SA.Foundation.Encryption;
using SA.IO.FileIO;
using SA.UIComponents.Tasks;
using com.torvinex.rpc.userservice;
using com.torvinex.wolf.config;
using com.torvinex.wolf.client.assets;
using com.torvinex.wolf.model;
using UnityEngine;

public class RecoveryCodeDialog : BaseDialog {
		public UIInput input;

		[SerializeField]
		private ButtonSymbol submitButton;
		
		public GameObject postNamingDialog;

		public UILabel errorText;

		private TweenAlpha errorTextTween;


		public static RecoveryCodeDialog Show() {
		return RootUI.AddDialogPrefab<RecoveryCodeDialog>(ResourceLoader.Instance.LoadWithFallback(config => config.uiConfig.recoveryCodeDialog));
	}

	#region BaseDialog implementation
	protected override void Start ()
	{
		base.Start();
		
		input.characterLimit = 24;

		if(submitButton) {
			submitButton.Enabled = true;
		}
	}
	
	/// <summary>
	/// Restarts the fade on every call: the previous tween is rewound, the label is set fully
	/// opaque, and a new tween fades it to zero over ten seconds.
	/// </summary>
	private void SetErrorText(string text) {
		if (errorText) {
			errorText.gameObject.SetActive(true);
			if (errorTextTween != null) {
				errorTextTween.ResetToBeginning();
			}
			errorText.alpha = 1;
			errorText.text = text;
			errorTextTween = TweenAlpha.Begin(errorText.gameObject, 10.0F, 0);
		}
	}

	public void ConfirmClicked() {
		string text = input.value;
		// Whitespace-only input counts as empty.
		bool valid = text.Trim().Length > 0;
		if (!valid) {
			SetErrorText(Lang.Tran("invalid-code", "That code is not valid"));
			return;
		}		
		
		Session.Instance.StartCoroutine(RecoverLoginCoroutine());
	}
	#endregion
	#region implemented abstract members of BaseDialog

	public override void CloseFromBackground ()
	{
	}
	#endregion

	protected IEnumerator RecoverLoginCoroutine() {

		bool finished = false;

		// The code is sent trimmed and upper-cased, so " ab12 " is sent as "AB12".
		RecoverLogin login = new RecoverLogin(input.value.Trim().ToUpper());
		Session.Instance.StartCoroutine(login.ExecuteTask(delegate(BaseResp resp) {
					// Success needs both the recovery response and its credential; the saved auth
					// settings are cleared before the new credential is stored and saved.
					if(resp.respRecoverLogin != null && resp.respRecoverLogin.cinta != null) {
						DeviceSettings.AuthLoginBy = LoginBy.UNKNOWN;

						AuthSettings authSettings = Session.Instance.Network.AuthSettings;
						authSettings.Clear();
						authSettings.Cinta = resp.respRecoverLogin.cinta;
						authSettings.Save();

						App.Instance.Restart();
					}
					else {
						SetErrorText(Lang.Tran("error-recover-account", "Account not found"));
					}
					// Set in both branches so the wait loop below can end whether or not recovery
					// succeeded.
					finished = true;
				}));

		Transition.Lock transition = Transition.Show(TransitionType.Default);
		float waitedSeconds = 0;
		float waitForAtLeast = 3;	
		// Progress cycles from 0 to 1 every three seconds; at 4.5 seconds it shows (4.5 % 3) / 3 =
		// 0.5.
		while(!finished || waitedSeconds < waitForAtLeast) {
			waitedSeconds += Time.deltaTime;	
			if (waitedSeconds > 0) {
				Transition.SetText(Lang.Tran("loading-recover-account", "Recovering Account..."));		
               	Transition.SetProgress((waitedSeconds%3)/3);		               	
            }
		    yield return null;
	    }
	    	
    	// Progress and text are reset before the transition lock is released.
    	Transition.SetProgress(-1);
		Transition.SetText(string.Empty);		
        transition.Release();
		yield return null;
	}
} 
