/*
 * Builds and runs modal popups on FairyGUI's Window. Subclasses set PackageName and ResourceName
 * before OnInit, which creates the content pane from them, sizes it to the screen with iPhone X
 * insets when needed, and casts it to T. Showing plays one of four tween styles picked by
 * windowAniType, then OnShown wires the close buttons, posts a show notification and allows app
 * quit. Closing runs CloseBtnEvent, which unhooks those buttons and calls ClosePopupWindow to hide
 * this window, or the whole PopupManager stack, and to give the backdrop dim and top resource back
 * to the popup beneath. Leaving the stage then runs a one-shot callback, posts notifications and
 * calls PopupManager's follow-up hooks.
 */
using DG.Tweening;
using GameSDK;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Data;
using EducationUI;

public class PopupWindow<T> : Window, IPopupWindow where T : GComponent
{
    /// <summary>
    /// Played by GameSoundManager at the start of every show animation; subclasses set it.
    /// </summary>
    protected string PopupWindowSFX;
    /// <summary>
    /// When true, leaving the stage calls PopupManager's TriggerAniOption, CheckPopupOption and
    /// TriggerPopupOption(true); ClosePopupWindow overwrites it with its checkPopup argument.
    /// </summary>
    public bool CheckPopup = true;
    /// <summary>
    /// Read only in OnInit; false keeps plain full-screen sizing even on iPhone X.
    /// </summary>
    public bool NeedCheckIPhoneX = true;
    public bool ClosePopupTriggerGuide = true;
    public bool OnShowPopupTriggerGuide = true;
    /// <summary>
    /// False makes DoShowAnimation call OnShown at once; the hide animations ignore this flag.
    /// </summary>
    public bool HadPopupAni = true;
    /// <summary>
    /// Dim level for the shared modal layer. OnInit applies it, and ClosePopupWindow restores it on
    /// this window when the popup above it closes.
    /// </summary>
    private float _backgroundAlpha = 0.3f;

    /// <summary>
    /// Holds at most one callback: addRemovedFromStageEvent replaces it, and it is cleared after it
    /// runs.
    /// </summary>
    public event OnRemovedFromStageEvent _removedFromStageEvent;

    /// <summary>
    /// None, Small and Middle each have their own branch; any other value falls through to the Full
    /// animations.
    /// </summary>
    protected WindowAniType windowAniType;
    protected T _mainNode;
    public T mainNode { get { return _mainNode; } }
    public GComponent MainNode { get { return _mainNode; } }
    public bool HasBackgroundAlphaChannel { get; set; }
    public string PackageName { get; set; }
    public string ResourceName { get; set; }
    /// <summary>
    /// Length of the last show tween in seconds, e.g. 10/60 + 0.125 ≈ 0.29 for Normal; Middle sets
    /// a fixed 0.5.
    /// </summary>
    public float DoShowAnimationTime;

    public float BackgroundAlpha
    {
        get { return _backgroundAlpha; }
        set { _backgroundAlpha = value; }
    }

    /// 允许退出
    public bool CanAppQuit { get; set; }

    /// 禁止退出
    public bool ProhibitAppQuit { get; set; }

    /// 正在显示
    public bool OnShowWindow { get; set; }

    /// 可以显示顶部资源
    public bool CanShowTopResource { get; set; }

    /// <summary>
    /// Captured from the singleton at construction and may be null, so later calls go through ?.
    /// and educationData is then null too.
    /// </summary>
    public EducationNode educationNode;
    public EducationData educationData;

    public PopupWindow()
    {
        educationNode = EducationNode.Instance;
        educationData = educationNode?.mainData;
    }

    /// <summary>
    /// Invokes and then clears the callback, so a registered callback runs at most once.
    /// </summary>
    public void CheckDoRemovedFromStageEvent()
    {
        if (_removedFromStageEvent != null)
        {
            _removedFromStageEvent();
            _removedFromStageEvent = null;
        }
    }

    /// <summary>
    /// The callback fires when the window leaves the stage, i.e. after the hide animation, not when
    /// this method returns.
    /// </summary>
    public virtual void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
    {
        addRemovedFromStageEvent(removedFromStageEvent);
        CloseBtnEvent();
    }

    /// <summary>
    /// Overwrites any earlier callback; passing null clears it.
    /// </summary>
    public virtual void addRemovedFromStageEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
    {
        _removedFromStageEvent = removedFromStageEvent;
    }

    /// <summary>
    /// 检查是否能退出App
    /// </summary>
    /// <returns>能否退出App</returns>
    public bool CanQuit()
    {
        // ProhibitAppQuit wins over CanAppQuit. OnInit sets both true, so quitting is denied until
        // OnShown clears ProhibitAppQuit, and CanAppQuit decides after that.
        if (ProhibitAppQuit)
        {
            return false;
        }
        return CanAppQuit;
    }

    public override void Dispose()
    {
        educationNode = null;
        educationData = null;
        // Detaches the handler OnInit added so a disposed window no longer reacts to stage
        // removal.
        onRemovedFromStage.Remove(OnRemovedFromStageEvent);
        base.Dispose();
    }

    /// <summary>
    /// Order matters: the one-shot callback runs first, then the will-hide notification, then
    /// PopupManager's hooks, then the on-hide notification.
    /// </summary>
    public virtual void OnRemovedFromStageEvent()
    {
        CheckDoRemovedFromStageEvent();
        NotificationCenter.Default.Post("PopupWindowWillHideNotification", null, ResourceName);
        if (CheckPopup)
        {
            SingletonData<PopupManager>.Instance.TriggerAniOption();
            SingletonData<PopupManager>.Instance.CheckPopupOption();
            SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
        }

        if (ClosePopupTriggerGuide)
        {
            NotificationCenter.Default.Post("PopupWindowOnHideNotification", null, ResourceName);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        // The modal layer belongs to GRoot and is shared, so this dim level applies to every modal
        // window shown under it.
        GRoot.inst.modalLayer.alpha = BackgroundAlpha;
        CanAppQuit = true;
        ProhibitAppQuit = true;
        modal = true;
        onRemovedFromStage.Add(OnRemovedFromStageEvent);
        HasBackgroundAlphaChannel = true;
        // PackageName and ResourceName must already hold values here, so subclasses set them in
        // their constructors.
        contentPane =  UIPackage.CreateObject(PackageName, ResourceName).asCom;
        OnShowWindow = false;

        // On iPhone X the usable height is the screen height minus the top and bottom inset
        // heights, and content starts below the top inset.
        if (Global.Instance.isIPhoneX && NeedCheckIPhoneX)
        {
            GObject adapterNode = contentPane.GetChild("adapterNode");
            // With an adapterNode the pane stays full screen and only that child is inset; without
            // one the whole window is shrunk and moved down by the top inset.
            if (adapterNode != null)
            {
                contentPane.size = Global.Instance.GRootWH;
                adapterNode.SetSize(Global.Instance.GRootWH.x, Global.Instance.GRootWH.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                adapterNode.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
            else
            {
                contentPane.SetSize(Global.Instance.GRootWH.x, Global.Instance.GRootWH.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
        }
        else
        {
            contentPane.size = Global.Instance.GRootWH;
        }

        // `as` yields null when the pane is not a T, and mainNode is then null.
        _mainNode = contentPane as T;
    }

    protected override void DoShowAnimation()
    {
        if (HadPopupAni)
        {
            ShowAnimation(OnShown);
        }
        else
        {
            OnShown();
        }
    }

    protected virtual void ShowAnimation(TweenCallback callback)
    {
        // The sound plays before the style is chosen, so it accompanies all four styles.
        GameSoundManager.playSFX(PopupWindowSFX);
        if (windowAniType == WindowAniType.None)
        {
            NormalShowAnimation(callback);
        }
        else if (windowAniType == WindowAniType.Small)
        {
            SmallShowAnimation(callback);
        }
        else if (windowAniType == WindowAniType.Middle)
        {
            MiddleShowAnimation(callback);
        }
        else
        {
            FullShowAnimation(callback);
        }
    }

    /// <summary>
    /// Starts at scale 0.6 and invisible, grows to 1.05 while fading in over 10/60 s, then settles
    /// to 1 over 0.125 s before the callback. Invalidating batching on each update makes FairyGUI
    /// redraw the scaled content. Small and Full use the same tween.
    /// </summary>
    protected virtual void NormalShowAnimation(TweenCallback callback)
    {
        SetPivot(0.5f, 0.5f);
        SetScale(0.6f, 0.6f);
        alpha = 0;
        Sequence sequence = FairyGUIAction.CreateSequence(this);

        sequence.Append(
                this.DoTweenScale(new Vector2(1.05f, 1.05f), 10 / 60f)
            ).Join(
                this.DoTweenFade(1, 10 / 60f)
            ).Append(
                this.DoTweenScale(new Vector2(1, 1), 0.125f)
            )
            .OnComplete(callback).OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
        DoShowAnimationTime = sequence.Duration(true);
    }

    protected virtual void SmallShowAnimation(TweenCallback callback)
    {
        SetPivot(0.5f, 0.5f);
        SetScale(0.6f, 0.6f);
        alpha = 0;
        Sequence sequence = FairyGUIAction.CreateSequence(this);

        sequence.Append(
                this.DoTweenScale(new Vector2(1.05f, 1.05f), 10 / 60f)
            ).Join(
                this.DoTweenFade(1, 10 / 60f)
            ).Append(
                this.DoTweenScale(new Vector2(1, 1), 0.125f)
            )
            .OnComplete(callback).OnUpdate(() =>
             {
                 InvalidateBatchingState();
             });
        DoShowAnimationTime = sequence.Duration(true);
    }

    /// <summary>
    /// Starts 800 below its place at scale 0.35. After a 10/60 s delay the backdrop and window fade
    /// in while the window rises to 140 above its place at 1.03. The hook fires at 14/60 s, and the
    /// window settles back at scale 1 from 20/60 to 30/60 s, which is why DoShowAnimationTime is
    /// 0.5. The delayed tweens run outside the sequence.
    /// </summary>
    protected virtual void MiddleShowAnimation(TweenCallback callback)
    {
        SetPivot(0.5f, 0.5f);
        SetScale(0.35f, 0.35f);
        var temp = y;
        y = temp + 800f;
        alpha = 0;
        GRoot.inst.modalLayer.alpha = 0;
        GRoot.inst.modalLayer.TweenFade(BackgroundAlpha, 10 / 60f).SetDelay(10 / 60f);
        this.TweenFade(1, 10 / 60f).SetDelay(10 / 60f);
        this.TweenScale(new Vector2(1.03f, 1.03f), 10 / 60f).SetDelay(10 / 60f);
        this.TweenMoveY(temp - 140, 10 / 60f).SetDelay(10 / 60f);
        Sequence sequence = FairyGUIAction.CreateSequence(this);
        sequence.AppendInterval(14 / 60f).AppendCallback(MiddleShowAnimationHook);
        sequence.AppendInterval(6 / 60f)
            .Append(
                this.DoTweenScale(new Vector2(1, 1), 10 / 60f))
            .Join(
                this.DoTweenMoveY(temp, 10 / 60f))
            .OnComplete(callback).OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
        DoShowAnimationTime = 0.5f;
    }

    /// <summary>
    /// Empty by default; subclasses override it to act partway through the Middle show.
    /// </summary>
    protected virtual void MiddleShowAnimationHook()
    {
    }

    protected virtual void FullShowAnimation(TweenCallback callback)
    {
        SetPivot(0.5f, 0.5f);
        SetScale(0.6f, 0.6f);
        alpha = 0;
        Sequence sequence = FairyGUIAction.CreateSequence(this);
        sequence.Append(
                this.DoTweenScale(new Vector2(1.05f, 1.05f), 10 / 60f)
            ).Join(
                this.DoTweenFade(1, 10 / 60f)
            ).Append(
                this.DoTweenScale(new Vector2(1, 1), 0.125f)
            )
            .OnComplete(callback).OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
        DoShowAnimationTime = sequence.Duration(true);
    }

    /// <summary>
    /// Each hide variant ends by calling CloseAndDispose, so the window is removed only after its
    /// tween finishes.
    /// </summary>
    protected override void DoHideAnimation()
    {
        if (windowAniType == WindowAniType.None)
        {
            NormalDoHideAnimation();
        }
        else if (windowAniType == WindowAniType.Small)
        {
            SmallDoHideAnimation();
        }
        else if (windowAniType == WindowAniType.Middle)
        {
            MiddleDoHideAnimation();
        }
        else
        {
            FullDoHideAnimation();
        }
    }

    protected virtual void NormalDoHideAnimation()
    {
        // Both tweens are joined, so shrinking to 0.6 and fading out run together for 0.125 s
        // before CloseAndDispose.
        FairyGUIAction.CreateSequence(this).Join(
                this.DoTweenScale(new Vector2(0.6f, 0.6f), 0.125f)
            ).Join(
                this.DoTweenFade(0, 0.125f)
            )
            .AppendCallback(CloseAndDispose)
            .OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
    }

    protected virtual void SmallDoHideAnimation()
    {
        FairyGUIAction.CreateSequence(this).Join(
                this.DoTweenScale(new Vector2(0.6f, 0.6f), 0.125f)
            ).Join(
                this.DoTweenFade(0, 0.125f)
            )
            .AppendCallback(CloseAndDispose)
            .OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
    }

    /// <summary>
    /// Rises 140 and grows to 1.05 over 10/60 s, then drops 800 below its starting y, shrinks to
    /// 0.35 and fades out over the next 10/60 s, then closes.
    /// </summary>
    protected virtual void MiddleDoHideAnimation()
    {
        var temp = y;
        this.TweenScale(new Vector2(1.05f, 1.05f), 10 / 60f);
        this.TweenMoveY(temp - 140, 10 / 60f);
        Sequence sequence = FairyGUIAction.CreateSequence(this);
        sequence.AppendInterval(10 / 60f).AppendCallback(() =>
        {
            // The shared backdrop fades only when no popup stays beneath this one; else it keeps
            // the dim level ClosePopupWindow restored for that popup.
            if (SingletonData<PopupManager>.Instance.GetSecondWindow() == null)
            {
                GRoot.inst.modalLayer.TweenFade(0, 10 / 60f);
            }
            this.TweenFade(0, 10 / 60f);
        });
        sequence.Append(
                this.DoTweenScale(new Vector2(0.35f, 0.35f), 10 / 60f)
            ).Join(
                this.DoTweenMoveY(temp + 800, 10 / 60f)
            )
            .OnComplete(CloseAndDispose)
            .OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
    }

    protected virtual void FullDoHideAnimation()
    {
        FairyGUIAction.CreateSequence(this).Join(
                this.DoTweenScale(new Vector2(0.6f, 0.6f), 0.125f)
            ).Join(
                this.DoTweenFade(0, 0.125f)
            )
            .AppendCallback(CloseAndDispose)
            .OnUpdate(() =>
            {
                InvalidateBatchingState();
            });
    }

    protected override void OnShown()
    {
        // A direct child is tried first and adapterNode only as a fallback, so a button present in
        // both places is hooked once.
        string[] closeButtonNames = {"closeButton", "fullScreenCloseButton"};
        foreach (string closeButtonName in closeButtonNames)
        {
            GObject closeButton = contentPane.GetChild(closeButtonName);
            if (closeButton != null)
            {
                closeButton.onClick.Add(CloseBtnEvent);
            }
            else
            {
                // GetChild returns null when no "adapterNode" exists; a popup without one then
                // has only its direct close buttons.
                GComponent adapterNode = contentPane.GetChild("adapterNode")?.asCom;
                if (adapterNode != null)
                {
                    closeButton = adapterNode.GetChild(closeButtonName);
                    if (closeButton != null)
                    {
                        closeButton.onClick.Add(CloseBtnEvent);
                    }
                }
            }
        }

        // Passes null on show, while ClosePopupWindow passes this window on close.
        SingletonData<PopupManager>.Instance.CheckWindowOcclusionCulling(null);
        InvalidateBatchingState();
        if (OnShowPopupTriggerGuide)
        {
            NotificationCenter.Default.Post("PopupWindowOnShowNotification", null, ResourceName);
        }

        // Quitting becomes possible only once the show animation has finished.
        ProhibitAppQuit = false;
        OnShowWindow = true;
        reloadTopResource();
    }

    /// <summary>
    /// Turns the top resource display off or reloads it according to CanShowTopResource; does
    /// nothing without an education node.
    /// </summary>
    public void reloadTopResource()
    {
        if (!CanShowTopResource)
        {
            educationNode?.CloseCalculateVelocity();
        }
        else
        {
            educationNode?.ReloadCalculateVelocity();
        }
    }

    protected override void OnHide()
    {
    }

    public virtual void CloseBtnEvent()
    {
        // Mirrors the lookup in OnShown so the same handlers are removed and further clicks during
        // the hide animation do nothing.
        string[] closeButtonNames = {"closeButton", "fullScreenCloseButton"};
        foreach (string closeButtonName in closeButtonNames)
        {
            GObject closeButton = contentPane.GetChild(closeButtonName);
            if (closeButton != null)
            {
                closeButton.onClick.Remove(CloseBtnEvent);
            }
            else
            {
                GComponent adapterNode = contentPane.GetChild("adapterNode")?.asCom;
                if (adapterNode != null)
                {
                    closeButton = adapterNode.GetChild(closeButtonName);
                    if (closeButton != null)
                    {
                        closeButton.onClick.Remove(CloseBtnEvent);
                    }
                }
            }
        }

        // Passes the current CheckPopup, so the flag keeps its value unless a subclass calls
        // ClosePopupWindow itself.
        ClosePopupWindow(CheckPopup);
    }


    protected virtual void ClosePopupWindow(bool checkPopup = true)
    {
        ClosePopupWindow(false, checkPopup);
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    protected virtual void ClosePopupWindow(bool cleanStack, bool checkPopup = true)
    {
        SingletonData<PopupManager>.Instance.CheckWindowOcclusionCulling(this);
        CheckPopup = checkPopup;
        // This window gives up the top resource display first, so the popup beneath can reload its
        // own below.
        CanShowTopResource = false;
        reloadTopResource();
        // cleanStack hides every window through PopupManager instead of hiding only this one.
        if (cleanStack)
        {
            SingletonData<PopupManager>.Instance.HideAllWindow(null);
        }
        else
        {
            Hide();
        }

        // Read after hiding, so this returns the popup that will be beneath; it gets its own dim
        // level and top resource state back.
        IPopupWindow ipopupWindow = SingletonData<PopupManager>.Instance.GetSecondWindow();
        if (ipopupWindow != null)
        {
            GRoot.inst.modalLayer.alpha = ipopupWindow.BackgroundAlpha;
            ipopupWindow.reloadTopResource();
        }
    }

    protected virtual void CloseAndDispose()
    {
        // Called by the hide tweens once they finish, so the window is removed from its root
        // immediately at that point.
        root.HideWindowImmediately(this, true);
    }
}
