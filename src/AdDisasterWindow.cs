/*
 * Shows a popup that extends a disaster's ad bonus, either through a rewarded video or by spending
 * gems. OnInit wires both buttons, fills the title for Speed or Skill ads and starts a one-second
 * timer that redraws the bonus bar from the ad's multipleData. Each purchase path calls
 * ad.trigger, redraws the bar, floats a "+time" label over it and then runs checkCanTrigger, which
 * may post a guide notification. The tips line is redrawn whenever educationData raises
 * updateEarnDisasterAction, and Dispose removes that handler and the timer.
 */
using System.Collections.Generic;
using FairyGUI;
using CommonUI;
using DG.Tweening;
using EducationUI.Earn;

public class AdDisasterWindow : PopupWindow<AdDisasterUI.AdDisasterMainNode> {
    private BaseUISource _uiSource;
    private DisasterData _disasterData;
    private ButtonUI.GemButton _gemButton;
    public DisasterData disasterData {
        get { return _disasterData; }
    }

    public AdDisasterWindow (DisasterData disasterData) {
        _uiSource = new BaseUISource(true,new string[]{"AdDisasterUI"});
        this.AddUISource(_uiSource);

        PackageName = "AdDisasterUI";
        ResourceName = "AdDisasterMainNode";
        _disasterData = disasterData;
    }

    public override void Dispose () {
        _uiSource.RemovePackage();
        // The one-second timer and the updateEarnDisasterAction handler are both added in OnInit
        // and are removed here, so neither keeps pointing at this disposed window.
        Timers.inst.Remove(updateDescLabel);
        educationData.updateEarnDisasterAction -= updateTipsView;
        base.Dispose();
    }

    protected override void OnInit() {
        base.OnInit();
        _gemButton = mainNode.adapterNode.mainNode.gemBtn as ButtonUI.GemButton;
        mainNode.adapterNode.mainNode.freeBtn.onClick.Add(freeBtnEvent);
        _gemButton.onClick.Add(gemBtnEvent);

        // needUpdate stays false while the popup is open and is set back to true in CloseBtnEvent.
        _disasterData.ad.needUpdate = false;
        mainNode.adapterNode.mainNode.hadGem.selectedIndex = 1;
        this.updateBar();
        // With FairyGUI Timers a repeat count of 0 repeats until removed, so the bar's fill and
        // countdown refresh once a second.
        Timers.inst.Add(1.0f, 0, updateDescLabel);
        updateTipsView();
        mainNode.adapterNode.mainNode.goBtn.onClick.Add(gotoEarnEvent);
        mainNode.adapterNode.mainNode.goBtn.title = Common.LocalizedStringForKey("GO");
        educationData.updateEarnDisasterAction += updateTipsView;
        // Only Speed and Skill ads set the title texts and send a show event; any other type
        // leaves both labels untouched.
        if (_disasterData.ad.type == DisasterAdType.Speed) {
            string desc = string.Format(Common.LocalizedStringForKey("DisasterAdSpeedupPopupDesc{0}"), Common.LocalizedStringForKey(_disasterData.objectConfig.Title));
            mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("DisasterAdSpeedupName");
            mainNode.adapterNode.mainNode.titleDescLabel.text = desc;
            AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id,"disasterspeedup");
        } else if (_disasterData.ad.type == DisasterAdType.Skill) {
            string desc = string.Format(Common.LocalizedStringForKey("DisasterAdSkillPopupDesc{0}"), Common.LocalizedStringForKey(_disasterData.objectConfig.Title));
            mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("DisasterAdSkillName");
            mainNode.adapterNode.mainNode.titleDescLabel.text = desc;
            AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id,"disasterskill");
        }
    }

    private void gotoEarnEvent () {
        SingletonData<PopupManager>.Instance.ShowWindow<EarnWindow>();
    }

    private void updateTipsView () {
        var earnConfig = educationData.getEarnDisasterConfig(_disasterData.id);
        if (earnConfig != null) {
            // enable is true once the buy count is at its maximum, and that selects index 0, the
            // same index used when there is no config; index 1 is used only while more buys
            // remain.
            var enable = educationData.earnData.isMaxBuyCount(earnConfig.disasterConfig);
            mainNode.adapterNode.mainNode.hadTips.selectedIndex = enable ? 0 : 1;
            // Both times start from the ad's current duration, e.g. curDuration 60 with added time
            // 30 and next added time 45 gives 90 and 105 seconds, shown as before and after in the
            // tips label.
            var toTime = (int)(_disasterData.ad.curDuration + EducationUI.EducationNode.Instance.mainData.earnData.getAddTimeByDisaster(earnConfig.disasterConfig.disasterId));
            var toTime2 = (int)(_disasterData.ad.curDuration + EducationUI.EducationNode.Instance.mainData.earnData.getNextAddTimeByDisaster(earnConfig.disasterConfig.disasterId));
            var time1 = DateTimeFormatter.Default.GetFormatString(toTime);
            var time2 = DateTimeFormatter.Default.GetFormatString(toTime2);
            mainNode.adapterNode.mainNode.btnTipsLabel.text = string.Format(Common.LocalizedStringForKey("提升生效时间: {0}->{1}"), time1, time2);
        } else {
            mainNode.adapterNode.mainNode.hadTips.selectedIndex = 0;
        }
        _gemButton.text = string.Format(Common.LocalizedStringForKey("持续{0}"), DateTimeFormatter.Default.GetFormatString((int)_disasterData.ad.gemDuration));
        _gemButton.countLabel.text = ObjectConvert.toMPString(_disasterData.ad.gem);
        mainNode.adapterNode.mainNode.freeBtn.text = string.Format(Common.LocalizedStringForKey("持续{0}"), DateTimeFormatter.Default.GetFormatString((int)_disasterData.ad.duration));
    }

    private void updateBar () {
        // percent is scaled by 100, e.g. 0.35 fills the bar to 35.
        mainNode.adapterNode.mainNode.barNode2.value = _disasterData.ad.multipleData.percent * 100;
        mainNode.adapterNode.mainNode.barNode2.titleLabel.text = DateTimeFormatter.ClockMinute.GetFormatString((int)_disasterData.ad.multipleData.remainTime);
    }

    /// <summary>
    /// The optional parameter matches the timer callback signature; the method is also called
    /// directly after each purchase so the bar redraws at once.
    /// </summary>
    private void updateDescLabel (object param = null) {
        this.updateBar();
    }

    public override void CloseBtnEvent() {
        _disasterData.ad.needUpdate = true;
        base.CloseBtnEvent();
    }

    private void freeBtnEvent () {
        // For any ad type other than Speed or Skill both names stay null and are passed on as
        // null.
        string eventName = null;
        string trackName = null;
        if (_disasterData.ad.type == DisasterAdType.Speed) {
            eventName = "disasterspeedup";
            trackName = "ad_disaster_speedup_click";
        } else if (_disasterData.ad.type == DisasterAdType.Skill) {
            eventName = "disasterskill";
            trackName = "ad_disaster_skill_click";
        }
        EducationUI.EducationNode.Instance.playRewardedVideoAd(eventName,trackName,playAdResult);
        TapticEngine.TriggerWarning();
    }

    private void gemBtnEvent () {
        // Nothing happens unless costGem reports the gems as spent; this path passes true to
        // trigger and animates gemDuration, while the video path passes false and animates
        // duration.
        if (this.educationNode.costGem(_disasterData.ad.gem)) {
            if (_disasterData.ad.type == DisasterAdType.Speed) {
                Track.TrackingGemCost("disasterspeedup");
                TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem","gem","disasterspeedup",(int)_disasterData.ad.gem);
            } else if (_disasterData.ad.type == DisasterAdType.Skill) {
                Track.TrackingGemCost("disasterskill");
                TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem","gem","disasterskill",(int)_disasterData.ad.gem);
            }
            _disasterData.ad.trigger(true);
            this.updateDescLabel();
            this.playAddTimeAni(_disasterData.ad.gemDuration);
            checkCanTrigger();
        }
    }

    private void playAdResult (bool rewarded = true) {
        // A video that reports no reward changes nothing and leaves the popup open.
        if (rewarded) {
            _disasterData.ad.trigger(false);
            this.updateDescLabel();
            this.playAddTimeAni(_disasterData.ad.duration);
            checkCanTrigger();
        }
    }

    private void playAddTimeAni (float time) {
        CommonUI.AdTimeAniNode node = CommonUI.AdTimeAniNode.CreateInstance();
        // The label sits on the bar's parent, centred on the bar (position plus half its size),
        // then moves to 100 units above the bar while fading to 0 over one second; Join runs both
        // tweens together.
        this.mainNode.adapterNode.mainNode.barNode2.parent.AddChild(node);
        node.titleLabel.text = string.Format("+{0}",DateTimeFormatter.Default.GetFormatString((int)time));
        node.xy = mainNode.adapterNode.mainNode.barNode2.xy + mainNode.adapterNode.mainNode.barNode2.size / 2;
        var sequence = FairyGUIAction.CreateSequence(node, true);
        sequence.Append(node.DoTweenMoveY(mainNode.adapterNode.mainNode.barNode2.y - 100,1.0f,true));
        sequence.Join(node.DoTweenFade(0,1,true));
    }

    private void checkCanTrigger () {
        var earnConfig = educationData.getEarnDisasterConfig(_disasterData.id);
        if (earnConfig == null) {
            return;
        }
        if (educationData.earnData.isMaxBuyCount(earnConfig.disasterConfig)) {
            return;
        }
        // The counter is stored in user defaults and grows on every purchase that passes the
        // checks above, e.g. the first two purchases store 1 and 2 and return, and the third and
        // each later one go on to the gem check.
        var triggerCount = Common.IntegerFromUserDefaults("guide11TriggerCount") + 1;
        Common.SetIntegerToUserDefaults(triggerCount, "guide11TriggerCount");
        if (triggerCount < 3) {
            return;
        }
        // notEnoughGem holds the earn offer's gem cost, and the guide is posted only when
        // checkGemEnough accepts that amount.
        var notEnoughGem = educationData.earnData.getCostGem(earnConfig.disasterConfig);
        if (educationData.checkGemEnough(notEnoughGem)) {
            GuideDataHandler.PostNotificationGuide11();
        }
    }
}
