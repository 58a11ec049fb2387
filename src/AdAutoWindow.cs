/*
 * Shows a popup that extends an automatic house-clicking boost, either by watching a rewarded
 * video ad or by paying gems. OnInit sets the labels, picks the ad button's state, wires both
 * buttons and logs an ad-shown tracking event. OnUpdate refreshes the button title and the
 * progress bar once per second. Each path that grants the reward (guide step, finished ad,
 * successful gem payment) calls tapHouseData.updateCount(true) and plays a floating "+time" label
 * over the bar using the time it returns.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using DG.Tweening;
using UnityEngine;
using AdAutoUI;
using ButtonUI;

public class AdAutoWindow : PopupWindow<AdAutoMainNode>
{
    private BaseUISource _uiSource;

    public AdAutoWindow()
    {
        // Kept in a field so Dispose can remove the "AdAutoUI" package it registers.
        _uiSource = new BaseUISource(true, "AdAutoUI");
        AddUISource(_uiSource);
        PackageName = "AdAutoUI";
        ResourceName = "AdAutoMainNode";
    }

    public override void Dispose()
    {
        // The package is removed before the base disposal runs.
        _uiSource.RemovePackage();
        base.Dispose();

    }

    private AdButton _adBtn;

    protected override void OnInit()
    {
        base.OnInit();
        mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("AutoClickHouse", true);
        _adBtn = mainNode.adapterNode.mainNode.freeBtn as AdButton;
        _adBtn.onClick.Add(freeBtnEvent);
        // Controller page 1 is chosen when ads are removed or any guide is running, otherwise page
        // 0.
        if (DataHandler<ShopDataHandler>.Instance.adsRemoved || DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            _adBtn.status.selectedIndex = 1;
        }
        else
        {
            _adBtn.status.selectedIndex = 0;
        }
        // Fills the bar at once so it is not blank until the first one-second tick.
        updateBar();
        var gemBtn = mainNode.adapterNode.mainNode.gemBtn as GemButton;
        // FairyGUI's button text is its title, so this copies the "Get N Mins" string that
        // updateBar has just set.
        gemBtn.text = mainNode.adapterNode.mainNode.freeBtn.text;
        gemBtn.countLabel.text = educationData.tapHouseData.config.gem.toMPString();

        gemBtn.onClick.Add(gemBtnEvent);
        mainNode.adapterNode.mainNode.hadGem.selectedIndex = 1;

        AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id, "taphouse");
    }

    private float _delay = 1f;
    private float _currentDelay = 0f;

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // The accumulator is reset to zero rather than reduced by the delay, so leftover time past
        // one second is dropped.
        _currentDelay += Time.deltaTime;
        if (_currentDelay >= _delay)
        {
            _currentDelay = 0f;
            updateBar();
        }
    }

    private void updateBar()
    {
        // nextTime is truncated to whole minutes, e.g. 150 becomes "Get 2 Mins".
        mainNode.adapterNode.mainNode.freeBtn.title = string.Format("{0} {1} {2}", Common.LocalizedStringForKey("Get", true),
            (int)(educationData.tapHouseData.nextTime / 60), Common.LocalizedStringForKey("Mins", true));
        // The fraction is scaled to the bar's range, e.g. 0.25 becomes 25.
        mainNode.adapterNode.mainNode.barNode2.value = educationData.tapHouseData.percent * 100;
        mainNode.adapterNode.mainNode.barNode2.titleLabel.text =
            DateTimeFormatter.ClockMinute.GetFormatString((int)educationData.tapHouseData.multipleData.remainTime);
    }

    private void freeBtnEvent()
    {
        // During this guide step the reward is granted at once with no ad, the guide is notified,
        // and the button state is reset from adsRemoved alone.
        if (DataHandler<GuideDataHandler>.Instance.IsGuide5)
        {
            var time = educationData.tapHouseData.updateCount(true);
            GuideDataHandler.PostNotification("AdAutoTouchNotification", null, null);
            

            if (DataHandler<ShopDataHandler>.Instance.adsRemoved)
            {
                _adBtn.status.selectedIndex = 1;
            }
            else
            {
                _adBtn.status.selectedIndex = 0;
            }
            updateBar();
            playAddTimeAni(time);
            return;
        }

        // Outside the guide, the reward arrives only through the playAdResult callback.
        EducationUI.EducationNode.Instance.playRewardedVideoAd("taphouse", "ad_tap_house_click", playAdResult);
    }

    void gemBtnEvent()
        {
            // The reward, refresh and both tracking calls run only when costGem returns true.
            if (educationNode.costGem(educationData.tapHouseData.config.gem))
            {
                var time = educationData.tapHouseData.updateCount(true);
                playAddTimeAni(time);
                updateBar();
                Track.TrackingGemCost("taphouse");
                TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem", "gem", "taphouse",
                    (int) educationData.tapHouseData.config.gem);
            }
        }

    /// <summary>
    /// A false result leaves the data and UI untouched.
    /// </summary>
    void playAdResult(bool rewarded = true)
    {
        if (rewarded)
        {
            var time = educationData.tapHouseData.updateCount(true);
            updateBar();
            playAddTimeAni(time);
        }
    }

    /// <summary>
    /// 播放加速动画
    /// </summary>
    /// <param name="time"></param>
    void playAddTimeAni(double time)
    {
        var node = CommonUI.AdTimeAniNode.CreateInstance();
        // Parented to the bar's parent and placed at the bar's centre, so the label floats over
        // the bar.
        mainNode.adapterNode.mainNode.barNode2.parent.AddChild(node);
        node.titleLabel.text = $"+{DateTimeFormatter.Default.GetFormatString((int)time)}";
        node.xy = mainNode.adapterNode.mainNode.barNode2.xy + mainNode.adapterNode.mainNode.barNode2.size / 2;
        var s = node.CreateSequence(true);
        s.Append(node.DoTweenMoveY(mainNode.adapterNode.mainNode.barNode2.y - 100, 1, true));
        // Join runs the fade together with the upward move to 100 units above the bar's y.
        s.Join(node.DoTweenFade(0, 1, true));
    }
}
