using com.torvinex.analytics;
using com.torvinex.apelink;
using com.torvinex.apelink.editor;
using com.torvinex.profiler;
using com.torvinex.unity3d.obb_downloader;
using com.torvinex.utils;
using com.torvinex.wolf.config;
using com.torvinex.wolf.json_parsing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using Wolf;

public class Main : MonoBehaviour
{
    static bool triedLogInBefore;
    private float obbProgress;
    private string obbError;

    public UnityEngine.Object[] PreObbAssets;

    static DateTime LogTime = DateTime.Now;

    [Conditional("NOT_FULL_RELEASE")]
	public static void StartupLog(string message)
	{
        DateTime now = DateTime.Now;
        UnityEngine.Debug.Log(now.ToString("u") + ": time since " + (now - LogTime) + " " + message);
        LogTime = now;
	}
    
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void EarlyLoad()
    {
    }

    private IEnumerator Start()
    {
        StartCoroutine(SendInitialLoginTelemetry());
        UnityEngine.Screen.autorotateToPortrait = false;
        UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
        UnityEngine.Screen.autorotateToLandscapeLeft = true;
        UnityEngine.Screen.autorotateToLandscapeRight = true;
        UnityEngine.Screen.orientation = ScreenOrientation.AutoRotation;

        if (Session.Exists)
        {
            Session.Instance.Destroy();
        }

	    yield return StartCoroutine(ObbLoader.Load(progress =>
	    {
	        obbProgress = progress;
	    }, error =>
	    {
	        obbError = error;
	    }));

	    if(!string.IsNullOrEmpty(obbError))
	    {
            LogstashLogger.Instance.SendMessageWithJBLog("Failed to load OBB: " + obbError);
            yield return new WaitForSeconds(15);
	        App.LoadScene("Main");
	        yield break;
	    }

        // the transition lock is passed into Login(), which initially
        // receives control
        Transition.Lock trans = Transition.Show(TransitionType.Wolf);
        yield return null;   // let Update() run once
        while (Transition.State == TranstionState.FadingIn)
        {
            yield return null;
        }

        App.EnsureInit();
        // get touch controls working again - these get disabled when we destroy the Session
        RootUI.Instance.TouchControlsEnabled = true;

        // Check to see if there are any immediate error messages in unity code. This is to prevent issues
        // displaying error messages in certain MM scenarios
        ErrorIncident errorIncident = App.Instance.Errors.Pop();
        if (errorIncident != null)
        {
            if (Config.Shared == null ||
                Config.Shared.globals == null)
            {
                ErrorIncident friendlyIncident = new ErrorIncident(12, "Something went wrong...\nPlease contact support if you continue to have this issue.");
                friendlyIncident.FriendlyButtonText = "Retry";
                friendlyIncident.ReleatedToAppIntegrity = true;
                errorIncident = friendlyIncident;
            }
        }

        // Need to preloading at this point so that the device setting is available 
        // for login (e.g. device login)
        WolfDevice.PreloadInit();
        
        // Off to login if no errors
        if (errorIncident != null)
        {
            // trust the Error dialog lock to the MM, just release interim wolf lock
            trans.Release();
            while (Transition.State != TranstionState.None)
            {
                yield return null;
            }

            // force unlock any wolf locks so that system is available
            Transition.ReleaseAllLocks();
            // no wolf transition up, so show the ErrorIncident from our current loop
            errorIncident.Show();

        }
        else
        {
            // Old school Wolf behavior. Login seqeuence takes place in this start() loop.
            Login(trans);
            yield return null;
        }
    }

    // Called at start of loading (first Transition.Show(Wolf) call),
    // to allow display of the device-login dialog if necessary.
    void Login(Transition.Lock transitionLock)
    {
        if (DeviceSettings.DevLogin)
        {
            transitionLock.Release();
            DevLoginDialog.Show();
        }
        else if (DeviceSettings.MockedComms)
        {
            transitionLock.Release();
            Session.Instance.StartPlayingMocked();
        }
        else if (WolfDevice.IsUnsupported())
        {
            transitionLock.Release();
            var title = Lang.Tran("unsupported-device-prompt", "Sorry - Transformers Earth Wars does not support your device model.");
            BasicDialog.Show(title, new Dictionary<string, System.Action>() {
				{ Lang.Tran("quit-confirm", "Yes"), () => Application.Quit() }
			});
        }
        else if (!EmailAccessDialog.EnteredBefore && GameFeatures.Instance.Features_AskEmailAccess)
        {
            transitionLock.Release();
            EmailAccessDialog.Show(() => App.Instance.Restart());
        }
        else {
            Session.Instance.StartPlayingOnline(EnvironmentPrefs.environment, 0, !triedLogInBefore, transitionLock);
        }

        triedLogInBefore = true;
    }

    void OnGUI()
    {
        if (obbProgress > 0 && obbProgress < 1)
        {
            var style = new GUIStyle(GUI.skin.label);
            style.fontSize = 26;
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.FlexibleSpace();

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            if (string.IsNullOrEmpty(obbError))
            {
                GUILayout.Label(string.Format("Downloading missing content.. {0}", obbProgress.ToString("P")), style,
                    GUILayout.MinWidth(Screen.width*0.5f));
            }
            else
            {
                GUILayout.Label(obbError);
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.HorizontalScrollbar(0, obbProgress, 0, 1);

            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
    }


    [Conditional("NOT_FULL_RELEASE")]
    void InitialiseApeLink()
    {
        if (ApeLink.Instance != null)
        {
            return;
        }
        bool useJB = true;
#if UNITY_EDITOR
        useJB = false;
#endif

        ApeLink.Initialise(useJB);
        ApeLink.Instance.RegisterModule(new ApeLinkProfilerModule());
        ApeLink.Instance.RegisterModule(new ApeLinkJBConsoleModule());
        ApeLink.Instance.RegisterModule(new ApeLinkBaseEditorModule());
    }

    IEnumerator SendInitialLoginTelemetry()
    {
        if (!string.IsNullOrEmpty(Constants.TELEMETRY_END_POINT))
        {
            string eventsJson = string.Empty;
            //Wait for ad id check
            UserFingerPrintingUtils.RequestAdvertisingIdentifier(false);
            float waitAdId = 10.0f;
            while (waitAdId > 0.0f && string.IsNullOrEmpty(UserFingerPrintingUtils.GetAdvertisingId()))
            {
                waitAdId -= Time.deltaTime;
                yield return null;
            }

            eventsJson = AddFieldToUrl(eventsJson, "event_name", "app_start", true);
            eventsJson = AddFieldToUrl(eventsJson, "app_id", "com.velvevan.transformersearthwars");
            eventsJson = AddFieldToUrl(eventsJson, "app_version", "0.24.0.10806");
            eventsJson = AddFieldToUrl(eventsJson, "environment", "ptr");
            eventsJson = AddFieldToUrl(eventsJson, "device_platform", "Android");
            eventsJson = AddFieldToUrl(eventsJson, "android_id", Analytics.GetAndroidId());
            eventsJson = AddFieldToUrl(eventsJson, "adid", string.Empty + UserFingerPrintingUtils.GetAdvertisingId());
            eventsJson = AddFieldToUrl(eventsJson, "unity_id", string.Empty + UniqueDevice.GetAdvertisingId());

            eventsJson = AddFieldToUrl(eventsJson, "device_type", string.Empty + SystemInfo.deviceModel);
            eventsJson = AddFieldToUrl(eventsJson, "device_os", string.Empty + SystemInfo.operatingSystem);
            eventsJson = AddFieldToUrl(eventsJson, "device_language", string.Empty + Application.systemLanguage);
            eventsJson = AddFieldToUrl(eventsJson, "device_locale", LocaleKeyMap.GetLocale());
            if (TimeZone.CurrentTimeZone != null)
            {
                eventsJson = AddFieldToUrl(eventsJson, "device_timezone", string.Empty + TimeZone.CurrentTimeZone.StandardName);
            }

            eventsJson = AddFieldToUrl(eventsJson, "device_graphics_memory", string.Empty + SystemInfo.graphicsMemorySize);
            eventsJson = AddFieldToUrl(eventsJson, "device_system_memory", string.Empty + SystemInfo.systemMemorySize);
            eventsJson = AddFieldToUrl(eventsJson, "device_width", string.Empty + Screen.width);
            eventsJson = AddFieldToUrl(eventsJson, "device_height", string.Empty + Screen.height);

            if (PlayerPrefs.HasKey("kochava_device_id"))
            {
                eventsJson = AddFieldToUrl(eventsJson, "kochava_device_id", PlayerPrefs.GetString("kochava_device_id"));
            }

            eventsJson = Constants.TELEMETRY_END_POINT + eventsJson;

            WWW www = new WWW(eventsJson);
            while (!www.isDone && string.IsNullOrEmpty(www.error))
            {
                yield return www;
            }
        }
    }

    private string AddFieldToUrl(string url, string eventName, string eventData, bool first = false )
    {
        if(!string.IsNullOrEmpty(eventName)&&!string.IsNullOrEmpty(eventData))
        {
            if(first)
            {
                url += "?";
            }
            else
            {
                url += "&";
            }
            url += eventName + "=" + WWW.EscapeURL(eventData);
        }
        return url;
    }
}
