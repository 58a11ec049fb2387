/*
 * Full-screen modal loading window that builds its content pane straight from the LoadingUI
 * package. It closes once a scene has loaded and a close notification arrives that matches that
 * scene. Scene callbacks store the loaded scene's name in _closeName and set _canClose, and the
 * notification handler compares that name with _sceneName. Show and hide animations are replaced
 * by direct calls. Removal from stage triggers the popup manager's pending popup options, and
 * Dispose removes every subscription made in OnInit.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using MPHelpers;
using UnityEngine.SceneManagement;
using Spine.Unity;
using GameLib.NotificationCenter;
using PackageObject = FairyGUI.PackageItem;
using UIPackage = FairyGUI.UIPackage;

public class TransitionType {
    public const int Scene = 0;
    public const int Window = 1;
}

public class LoadingWindow : Window {
    public const string LoadingCloseWindowNotification = "LoadingCloseWindowNotification";

    public string PackageName { get; set; }
    public string ResourceName { get; set; }

    /// <summary>
    /// Compared with the last loaded scene's name; the close notification acts only when the two
    /// match.
    /// </summary>
    private SceneName _sceneName;
    private BaseUISource _uiSource;

    private bool _canClose;
    private string _closeName;
    private bool _isIPhoneX = false;

    private LoadingUI.LoadingNode _mainNode;

    public LoadingWindow() : base() {
        _sceneName = SceneName.BlackScene;

        _uiSource = new BaseUISource(true, new string[] { "LoadingUI", "CommonUI" });
        AddUISource(_uiSource);
        PackageName = "LoadingUI";
        ResourceName = "LoadingNode";
    }

    public override void Dispose() {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged -= OnActiveSceneChanged;
        _uiSource.RemovePackage();
        this.onRemovedFromStage.Remove(OnRemovedFromStageEvent);
        NotificationCenter.Default.RemoveRegister(LoadingCloseWindowNotification, this);

        base.Dispose();
    }

    protected override void OnInit() {
        base.OnInit();

        this.onRemovedFromStage.Add(OnRemovedFromStageEvent);
        // This alpha is set on the shared GRoot modal layer, so it also applies to other modal
        // windows.
        GRoot.inst.modalLayer.alpha = 0.3f;
        this.modal = true;
        contentPane = UIPackage.CreateObject(PackageName, ResourceName).asCom;

        _isIPhoneX = Common.CheckIsIPhone10();
        if (_isIPhoneX) {
            // On these devices the pane shrinks by the top and bottom insets and moves down by the
            // top inset.
            contentPane.SetSize(GRoot.inst.size.x, GRoot.inst.size.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
            this.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
        } else {
            contentPane.size = GRoot.inst.size;
        }

        _mainNode = contentPane as LoadingUI.LoadingNode;

        // 加载
        SceneManager.sceneLoaded += OnSceneLoaded;
        SceneManager.sceneUnloaded += OnSceneUnloaded;
        SceneManager.activeSceneChanged += OnActiveSceneChanged;

        // Registered with this window as owner so Dispose can remove it. It closes only after a
        // scene load has been seen and the last loaded scene's name equals _sceneName.
        NotificationCenter.Default.Register(LoadingCloseWindowNotification, this, (NotificationMessage a) => {
            if (this._canClose == true && _closeName != null && _closeName == ObjectConvert.toString(_sceneName)) {
                ClosePopupWindow();
            }
        });
    }

    public void OnRemovedFromStageEvent() {
        SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
    }

    private void ClosePopupWindow() {
		CloseAndDispose();
	}

    private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode) {
        // The build index is cast to SceneName, so the enum order must match the build's scene
        // order.
        var sceneName = (SceneName)scene.buildIndex;

        UnityEngine.Debug.LogFormat("SceneLoaded buildIndex {0} mode {1}", sceneName, mode);

        this._canClose = true;
        this._closeName = ObjectConvert.toString(sceneName);
    }

    private void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene) {
        var sceneName = (SceneName)scene.buildIndex;
        UnityEngine.Debug.LogFormat("SceneUnloaded {0}", sceneName);
    }

    private void OnActiveSceneChanged(UnityEngine.SceneManagement.Scene previousScene, UnityEngine.SceneManagement.Scene scene) {
        var sceneName = (SceneName)scene.buildIndex;
        UnityEngine.Debug.LogFormat("ActiveSceneChanged from {0} to {1}", (SceneName)previousScene.buildIndex, sceneName);
    }

    /// <summary>
    /// Skips any show animation and calls OnShown directly.
    /// </summary>
    protected override void DoShowAnimation() {
        this.OnShown();
    }

    /// <summary>
    /// Hiding goes through CloseLoadingWindow, which also notifies PopupManager.
    /// </summary>
    protected override void DoHideAnimation() {
        this.CloseLoadingWindow();
    }

    private void CloseLoadingWindow() {
        Debug.Log("CloseLoadingWindow");
        this.CloseAndDispose();
        SingletonData<PopupManager>.Instance.CloseLoadingWindow();
    }

    private void CloseAndDispose() {
		// Passing true to HideWindowImmediately also disposes the window, which runs Dispose and
		// removes the subscriptions.
		root.HideWindowImmediately(this, true);
	}
}
