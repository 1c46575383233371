/*
 * Fetches the main expansion (OBB) file for Main.Start and restarts the app once it is written.
 * Load first asks CheckForObbOnStart whether to stop at once; otherwise it polls a WWW request
 * every 0.2 seconds and forwards its progress. Failures go to onError, or to the Unity log when no
 * handler is given, and downloaded bytes are saved under the expansion path. Either outcome then
 * waits a second, launches the restarter activity and waits a second more.
 */
using com.torvinex.apelink;
using com.torvinex.apelink.editor;
using com.torvinex.profiler;
using com.torvinex.unity3d.obb_downloader;
using com.torvinex.utils;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class ObbLoader
{ 
    public static IEnumerator Load(Action<float> onProgress, Action<string> onError)
    {
        if (CheckForObbOnStart())
        {
            yield break;
        }

        var mainPath = string.Empty;

        WWW www = null;
        if (www == null)
        {
            try
            {
                www = new WWW(mainPath);
            }
            catch (Exception e)
            {
                if (onError != null)
                {
                    onError(e.Message);
                }
                else
                {
                    UnityEngine.Debug.LogError(e.Message);
                }
                yield break;
            }

            // Progress runs from 0 to 1; Main.OnGUI draws its bar only while the value lies
            // strictly between those bounds.
            while (www != null && www.isDone == false)
            {
                yield return new WaitForSeconds(0.2f);
                if (www != null)
                {
                    onProgress(www.progress);
                }
            }
        }
        // Neither the error branch nor the save branch ends the coroutine, so both go on to the
        // restart step below.
        if (www.error != null)
        {
            UnityEngine.Debug.Log("www load obb error: " + www.error);
            if (onError != null)
            {
                onError(www.error);
            }
            else
            {
                UnityEngine.Debug.LogError(www.error);
            }
        }
        else
        {
            // The folder is created first because File.WriteAllBytes does not create missing
            // directories; CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(GooglePlayDownloader.GetExpansionFilePath());

            byte[] bytes = www.bytes;
            if (bytes != null)
            {
                File.WriteAllBytes(GooglePlayDownloader.GetPathForSavingOBB(), bytes);
            }
            else
            {
                UnityEngine.Debug.Log("load obb: Bytes were null");
            }
        }

        yield return new WaitForSeconds(1);
        RestartGameAfterOBBDownload();
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Starts the restarter activity from Unity's current activity in a new task, then prints and
    /// clears any pending Java exception so it does not surface in later JNI calls.
    /// </summary>
    static void RestartGameAfterOBBDownload()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[] { jo, new AndroidJavaClass("com.torvinex.unity3d.obb_downloader.ObbDownloaderGameRestarterActivity") });
            int FLAG_ACTIVITY_NEW_TASK = 0x10000000;
            intent.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
            jo.Call("startActivity", intent);
            // Clear out the exception for thows that might come from the start activity
            if (AndroidJNI.ExceptionOccurred() != IntPtr.Zero)
            {
                AndroidJNI.ExceptionDescribe();
                AndroidJNI.ExceptionClear();
            }
        }
    }

    /// <summary>
    /// A true result makes Load return at once without a download; past the first check it logs the
    /// expansion folder and main OBB path and reports whether a path was found.
    /// </summary>
    static bool CheckForObbOnStart()
    {
        if (string.IsNullOrEmpty(string.Empty))
            return true;

        UnityEngine.Debug.Log("Start Preloading Obb");
        
        var obbPath = GooglePlayDownloader.GetExpansionFilePath();
        UnityEngine.Debug.Log("Exp path: " + obbPath);
        var obbMainPath = GooglePlayDownloader.GetMainOBBPath(obbPath);
        UnityEngine.Debug.Log("Main path: " + obbMainPath);

        return obbMainPath != null;
    }
}
