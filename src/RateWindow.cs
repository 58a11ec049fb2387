/*
 * Asks the player to rate the game, with a status controller used as the star choice. It starts at
 * index 4, which is 5 stars. The rate button turns the index into a rating: 1 to 3 opens a
 * feedback alert whose confirm button composes a mail, and anything else opens the store review
 * URL. The window closes in both cases.
 */
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;
using CommonUI;
using RateUI;

// 游戏评分
public class RateWindow : PopupWindow<RateMainNode>
{
    private BaseUISource _uiSource;
    public RateWindow()
    {
        _uiSource = new BaseUISource(true, new []{"RateUI"});
        AddUISource(_uiSource);
        PackageName = "RateUI";
        ResourceName = "RateMainNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        // Index 4 becomes rating 5 in rateBtnEvent, so the default choice leads to the review URL.
        mainNode.adapterNode.mainNode.status.selectedIndex = 4;
        mainNode.adapterNode.mainNode.rateBtn.onClick.Add(rateBtnEvent);
    }

    private void rateBtnEvent()
    {
        // The rating is the index plus one, e.g. index 2 gives 3 and the feedback alert, while
        // index 3 gives 4 and the review URL. An index of -1 gives 0 and also takes the review
        // branch.
        int status = mainNode.adapterNode.mainNode.status.selectedIndex + 1;
        if (status < 4 && status > 0)
        {
            string okTitle = Common.LocalizedStringForKey("rateFeedbackTitle");
            string okContent = Common.LocalizedStringForKey("rateFeedbackContent");
            string btnName = Common.LocalizedStringForKey("OkTitle");
            SimpleAlertWindow alertWindow = new SimpleAlertWindow(okTitle, okContent, SimpleAlertWindowType.ConfirmBtn, 
                gotoFeedback, null, btnName);
                SingletonData<PopupManager>.Instance.ShowWindow(alertWindow);
        }
        else
        {
            Application.OpenURL(CommonConfig.GetReviewUrl());
        }
        // Runs after either branch, so the rating window closes while the alert stays up.
        CloseBtnEvent();
    }

    public override void CloseBtnEvent()
    {
        base.CloseBtnEvent();
    }

    /// <summary>
    /// Confirm callback of the feedback alert. It builds a subject from the localized app name and
    /// a line with Application.version, leaves the body empty, and passes these to
    /// IAPManager.SendMail.
    /// </summary>
    private void gotoFeedback()
    {
        string subjectWithTitle = string.Format(Common.LocalizedStringForKey("{0} feedback"), Common.LocalizedStringForKey("AppName"));
        string bodyInformation = string.Empty;
        string deviceInformation = string.Format(Common.LocalizedStringForKey("version:{0}"), Application.version);
        string okTitle = Common.LocalizedStringForKey("OkTitle");
        string cancelTitle = Common.LocalizedStringForKey("CancelTitle");
        string defaultActionButtonTitle = Common.LocalizedStringForKey("OkTitle");
        SingletonData<GamePurchasing.IAPManager>.Instance.SendMail(subjectWithTitle, bodyInformation, deviceInformation, okTitle, cancelTitle,
            defaultActionButtonTitle);
    }
}
