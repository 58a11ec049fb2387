using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// <summary>
/// The popup windows on screen, bottom to top, and the queues of windows and animations that wait
/// until no popup is on top. Queued options open in bit order.
/// </summary>
public sealed class PopupManager : SingletonData<PopupManager>
{
    private readonly List<IPopupWindow> _windows = new List<IPopupWindow>();
    private PopupNodeOption _popupOptions;
    private AnimationOption _animationOptions;
    private LoadingWindow _loadingWindow;

    public void ShowWindow<T>() where T : Window, new()
    {
        ShowWindow(new T());
    }

    /// <summary>
    /// A popup leaves the stack as it leaves the stage, before its own handlers run; when none is
    /// left, the guides that start back home are checked.
    /// </summary>
    public void ShowWindow(Window window)
    {
        IPopupWindow popup = window as IPopupWindow;
        if (popup != null && !_windows.Contains(popup))
        {
            _windows.Add(popup);
            EventCallback0 removed = null;
            removed = () =>
            {
                _windows.Remove(popup);
                window.onRemovedFromStage.Remove(removed);
                if (_windows.Count == 0)
                {
                    // The top bar is uncovered again: its gold label follows the data again.
                    if (EducationUI.EducationNode.Instance != null)
                    {
                        EducationUI.EducationNode.Instance.ReloadCalculateVelocity();
                    }
                    GameLib.NotificationCenter.NotificationCenter.Default.Post(GuideNotification.BackHomeGuideCheckNotification);
                }
            };
            window.onRemovedFromStage.Add(removed);
        }
        GRoot.inst.ShowWindow(window);
    }

    public void CloseLoadingWindow()
    {
        _loadingWindow = null;
    }

    public IPopupWindow GetTopWindow()
    {
        return _windows.Count == 0 ? null : _windows[_windows.Count - 1];
    }

    public IPopupWindow GetSecondWindow()
    {
        return _windows.Count < 2 ? null : _windows[_windows.Count - 2];
    }

    public void HideAllWindow(object arg = null)
    {
        foreach (IPopupWindow popup in _windows.ToArray())
        {
            (popup as Window)?.Hide();
        }
    }

    /// <summary>
    /// The app was opened through a link; it is queued with the options, and no window of this
    /// version opens for it.
    /// </summary>
    public void AddURLScheme(string param)
    {
        AddPopupOption(PopupNodeOption.URLScheme);
    }

    public void AddPopupOption(PopupNodeOption option)
    {
        _popupOptions |= option;
    }

    /// <summary>
    /// Opens the first queued option that has a window, when a main screen is up, no popup is on
    /// top and no guide is running (unless the guide itself asks for it). During an area's reload
    /// the options wait for its new main screen.
    /// </summary>
    public void TriggerPopupOption(bool checkTopWindow, bool byGuide = false)
    {
        if (EducationUI.EducationNode.Instance == null)
        {
            return;
        }
        if (checkTopWindow && GetTopWindow() != null)
        {
            return;
        }
        if (DataHandler<GuideDataHandler>.Instance.IsGuiding && !byGuide)
        {
            return;
        }
        foreach (PopupNodeOption option in Enum.GetValues(typeof(PopupNodeOption)))
        {
            if (option == PopupNodeOption.None || (_popupOptions & option) == 0)
            {
                continue;
            }
            _popupOptions &= ~option;
            Window window = createOptionWindow(option);
            if (window != null)
            {
                ShowWindow(window);
                return;
            }
        }
    }

    /// <summary>
    /// The window of each option; an option without one is dropped. The free upgrade opens for
    /// the menu row stored in freeUpgradeMenuUIData: a disaster ad row extends its boost, a human
    /// or disaster row upgrades several levels.
    /// </summary>
    private Window createOptionWindow(PopupNodeOption option)
    {
        switch (option)
        {
            case PopupNodeOption.OfflineRewardNode:
                OfflineDataHandler offline = DataHandler<OfflineDataHandler>.Instance;
                return new OfflineRewardWindow(offline.originOfflineAddGold, offline.offlineAddGold, offline.resourceGoldKey);
            case PopupNodeOption.DisasterGetNew:
                return new DisasterGetNewWindow();
            case PopupNodeOption.FreeUgradeWindow:
                EducationUI.MenuUIData uiData = EducationUI.EducationNode.Instance.mainData.freeUpgradeMenuUIData;
                if (uiData.type == EducationUI.MenuCellNodeType.DisasterAd)
                {
                    return new AdDisasterWindow(uiData.disasterData);
                }
                if (uiData.humanData != null)
                {
                    return new AdFreeUpgradeWindow(uiData.type, uiData.humanData);
                }
                return new AdFreeUpgradeWindow(uiData.type, uiData.disasterData);
            case PopupNodeOption.LevelupShow:
                return new LevelUpWindow();
            case PopupNodeOption.EventRebirthWindow:
                return new EventRebirthWindow();
            default:
                return null;
        }
    }

    /// <summary>
    /// A window closed: nothing queues options then, so the queue is left to TriggerPopupOption.
    /// </summary>
    public void CheckPopupOption()
    {
    }

    /// <summary>
    /// The main screen is hidden while an opaque popup (one without a see-through background)
    /// covers it; closing is the window about to go, null after a show.
    /// </summary>
    public void CheckWindowOcclusionCulling(IPopupWindow closing)
    {
        bool covered = _windows.Exists(w => w != closing && !w.HasBackgroundAlphaChannel);
        if (EducationUI.EducationNode.Instance != null)
        {
            EducationUI.EducationNode.Instance.visible = !covered;
        }
    }

    /// <summary>
    /// Enters the area sceneKey, whose key the caller has stored as the current scene name. The
    /// popups close and the loading window covers the screen; once the caller is done, the old
    /// main screen stops, every per-area module reads the new area's config and save, and the game
    /// scene loads again to build the new one, which closes the loading window.
    /// </summary>
    public void ReloadEducationScene(string sceneKey)
    {
        Debug.Log("ReloadEducationScene: " + sceneKey);
        HideAllWindow();
        if (_loadingWindow == null)
        {
            _loadingWindow = new LoadingWindow();
            _loadingWindow.onRemovedFromStage.Add(() => _loadingWindow = null);
            GRoot.inst.ShowWindow(_loadingWindow);
        }
        Timers.inst.CallLater(loadEducationScene);
    }

    private void loadEducationScene(object param)
    {
        if (EducationUI.EducationNode.Instance != null)
        {
            EducationUI.EducationNode.Instance.OnDestroy();
        }
        ConfigHandler<ModuleManager>.Instance.ReloadModulesByPrefix();
        UnityEngine.Object.FindObjectOfType<GlobalController>().LoadNewScene(SceneName.BlackScene);
    }

    public void AddAnimation(AnimationOption option)
    {
        _animationOptions |= option;
    }

    /// <summary>
    /// Takes the queued animations once no popup is on top. No animation of this version has
    /// anything to play, so the queue is only emptied.
    /// </summary>
    public void TriggerAniOption()
    {
        if (GetTopWindow() != null || _animationOptions == AnimationOption.None)
        {
            return;
        }
        _animationOptions = AnimationOption.None;
    }
}
