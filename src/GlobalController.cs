/*
 * Connects a Unity scene object to the shared Global instance by forwarding Awake, Start, Update,
 * OnDestroy, pause and focus callbacks to it. It also accepts string callbacks for ad events, URL
 * schemes and reactivation, and loads scenes by index. It clears static pools before unloading
 * unused assets, and can draw a frame-time overlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using static GameHTTP.WebSocketRequest;
using GameLib;
using AppsFlyerSDK;
using DG.Tweening;
using static GameHTTP.WebSocketMessage;
using static GameLib.NotificationCenter.NotificationMessage;
using I2.Loc;
using UnityEngine.UI;
using com.adjust.sdk;

public class GlobalController : MonoBehaviour
{

    /// <summary>
    /// Set to true only in OnApplicationQuit and never reset in this class.
    /// </summary>
    public static bool beingQuit = false;

    private void Awake()
    {
        Common.PropertyTestLog("Profile GlobalController Awake ");

        Global.Instance.Awake();
    }
    // Use this for initialization
    void Start()
    {
        Common.PropertyTestLog("Profile GlobalController Start ");

        Global.Instance.Start();
    }

    // Update is called once per frame
    void Update()
    {
        Global.Instance.Update();

    }
    private void OnDestroy()
    {
        // Stops any pending scene-load or asset-unload coroutine. An unload callback whose
        // coroutine is stopped here is never invoked.
        StopAllCoroutines();
        Global.Instance.OnDestroy();
    }

    private void OnApplicationQuit()
    {
        beingQuit = true;
        Debug.Log("OnApplicationQuit");
    }

    protected void OnApplicationPause(bool pauseStatus)
    {
        Global.Instance.OnApplicationPause(pauseStatus);
    }

    protected void OnApplicationFocus(bool focusStatus)
    {
        Global.Instance.OnApplicationFocus(focusStatus);
    }

    void onAppLovinEventReceived(string ev)
    {
        SingletonData<AdsManager>.Instance.onAppLovinEventReceived(ev);
    }

    private void OnURLScheme(string param)
    {
        Debug.Log("OnURLScheme param: " + param);
        SingletonData<PopupManager>.Instance.AddURLScheme(param);
        // The scheme is queued first, so the popup pass triggered next can see it.
        SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
    }

    void DidBecomeActive(string param)
    {
        Common.Log("游戏回复");
        GameSDK.ChannelManager.Instance.InitOrActiviteAccountSDK();
    }
    private void OnLowMemory()
    {
        Debug.Log("OnLowMemory");
        // Starts the unload without waiting for it to finish.
        Resources.UnloadUnusedAssets();
    }
    public void LoadNewScene(SceneName sceneIndex)
    {
        StartCoroutine(LoadNewSceneAsync(sceneIndex));
    }

    IEnumerator LoadNewSceneAsync(SceneName sceneIndex)
    {
        // WaitForSeconds uses scaled time, so the load starts only once 0.1 seconds have passed at
        // the current Time.timeScale.
        yield return new WaitForSeconds(0.1f);
        Debug.Log("Loading sceneIndex:" + sceneIndex);
        // The enum value is cast to a build index, so each SceneName value must equal the scene's
        // index in the build settings.
        AsyncOperation async = SceneManager.LoadSceneAsync((int)sceneIndex);
        while (!async.isDone)
        {
            yield return null;
        }
    }
    public void UnloadUnusedAssets(System.Action callback)
    {
        // These static clears run synchronously, before the asset unload begins.
        DateTimeFormatter.Clear();

        // 清除所有UniqueString对象
        UniqueString.Clear();

        // 清除所有WebSocketRequest对象
        GameHTTP.WebSocketRequest.Clear();


        GameHTTP.WebSocketMessage.Clear();

        GameLib.NotificationCenter.NotificationMessage.Clear();

        StartCoroutine(UnloadUnusedAssetsAsync(callback));
    }

    IEnumerator UnloadUnusedAssetsAsync(System.Action callback)
    {
        Debug.Log("Resources.UnloadUnusedAssets");
        AsyncOperation async = Resources.UnloadUnusedAssets();
        while (!async.isDone)
        {
            yield return null;
        }
        // Invoked only after the unload completes. A null callback throws here.
        callback();
    }

    #region FPS
    void OnGUI()
    {
        // The overlay is drawn only when CommonConfig.canShowFPS is set and Global.Instance
        // exists.
        if (!CommonConfig.canShowFPS)
        {
            return;
        }
        if (Global.Instance == null)
        {
            return;
        }
        int w = Screen.width;
        int h = Screen.height;
        GUI.Box(new Rect(0, 0, w * 0.5f, 130), "");
        GUIStyle style = new GUIStyle();

        // Integer arithmetic: with h = 1920 the label rect is 38 pixels tall and the font size is
        // 64.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 60;
        style.normal.textColor = Color.white;
        // With fpsDeltaTime = 0.02 the label reads "20.0 ms (50 fps)".
        float msec = Global.Instance.fpsDeltaTime * 1000.0f;
        float fps = 1.0f / Global.Instance.fpsDeltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }

    #endregion
}
