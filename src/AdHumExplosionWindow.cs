/*
 * Shows a popup where the player can extend a timed population-explosion boost, either by watching
 * a rewarded ad or by spending gems. The popup also shows the boost's current speed multiplier,
 * the time left, and a tip about upgrading the duration. OnInit wires up the buttons and starts a
 * one-second repeating timer that refreshes the description and the progress bar. It also
 * subscribes updateTipsView to the education data's change action, and Dispose undoes the timer,
 * the subscription and the UI package. Both purchase paths end the same way: add time, refresh the
 * label, play a floating "+time" animation, then decide whether to post a guide notification.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using Task;
using DarkTonic.MasterAudio;
using Reign;
using EducationUI;
using MiniJSON;

public class AdHumExplosionWindow : PopupWindow<AdHumExplosionUI.AdHumExplosionMainNode>
{
    /// <summary>
    /// Kept as a field so Dispose can remove the package this window registered.
    /// </summary>
    BaseUISource _uiSource;

    public AdHumExplosionWindow()
    {
        // AD HUM EXPLOSION
        _uiSource = new BaseUISource(true, "AdHumExplosionUI");
        base.AddUISource(_uiSource);
        PackageName = "AdHumExplosionUI";
        ResourceName = "AdHumExplosionMainNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        // The timer callback and the event subscription added in OnInit must both be removed here;
        // otherwise they would keep calling into this window's nodes after it is disposed.
        Timers.inst.Remove(updateDescLabel);
        educationData.updateEarnHumanExplosionAction -= updateTipsView;
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        // title label
        mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("人口大爆发");

        // ---	big gem button 		--- //
        _gemButton = mainNode.adapterNode.mainNode.gemBtn as ButtonUI.GemButton;
        // _gemButton is assigned here because updateTipsView, called a few lines below, writes to
        // it.
        _gemButton.onClick.Add(gemBtnEvent);

        // ---	big free button		--- //
        mainNode.adapterNode.mainNode.freeBtn.onClick.Add(freeBtnEvent);

        mainNode.adapterNode.mainNode.hadGem.selectedIndex = 1;
        
        // In FairyGUI, a repeat count of 0 repeats forever, so updateDescLabel runs every second.
        // The direct call that follows fills the label before the first tick.
        Timers.inst.Add(1, 0, updateDescLabel);
        updateDescLabel();

        // ---  tips view --- //
        updateTipsView();
        mainNode.adapterNode.mainNode.goBtn.onClick.Add(gotoEarnEvent);
        mainNode.adapterNode.mainNode.goBtn.title = Common.LocalizedStringForKey("GO");

        // The subscription is added after the first manual refresh, so the view is filled now and
        // again whenever the earn data changes.
        educationData.updateEarnHumanExplosionAction += updateTipsView;

        // track show ads
        AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id , "humanexplosion");
    }

    void gotoEarnEvent()
    {
        SingletonData<PopupManager>.Instance.ShowWindow<EarnWindow>();
    }

    void updateTipsView()
    {
        // The tips controller is set to 0 when there is no config or the buy count is maxed, and
        // to 1 otherwise.
        EarnUIData data = educationData.getEarnHumanExplosionConfig(1);
		if (data != null)
        {
			// 구매 여부
			bool isBuy = educationData.earnData.isMaxBuyCount(data.humanExplosionConfig);
			mainNode.adapterNode.mainNode.hadTips.selectedIndex = isBuy ? 0 : 1;
			// 提升生效时间: xxxx -> yyyy
			int old = (int)(educationData.humanExplosionConfig.addDuration + EducationNode.Instance.mainData.earnData.getAddTimeByHumanExplosion());
			int next = (int)(educationData.humanExplosionConfig.addDuration + EducationNode.Instance.mainData.earnData.getNextAddTimeByHumanExplosion());
			string beforeTime = DateTimeFormatter.Default.GetFormatString(old);
			string nextTime = DateTimeFormatter.Default.GetFormatString(next);
			mainNode.adapterNode.mainNode.btnTipsLabel.text = string.Format(Common.LocalizedStringForKey("提升生效时间: {0}->{1}"), beforeTime, nextTime);
		}
		else
        {
			mainNode.adapterNode.mainNode.hadTips.selectedIndex = 0;
		}

        _gemButton.text = string.Format(Common.LocalizedStringForKey("持续{0}"), DateTimeFormatter.Default.GetFormatString((int)educationData.humanExplosionConfig.getAddDuration()));
        _gemButton.countLabel.text = educationData.humanExplosionConfig.gem.cost.toMPString();

        mainNode.adapterNode.mainNode.freeBtn.text = string.Format(Common.LocalizedStringForKey("持续{0}"), DateTimeFormatter.Default.GetFormatString((int)educationData.humanExplosionConfig.getAddDuration()));
    }


    public override void CloseBtnEvent()
    {
        base.CloseBtnEvent();
    }

    void updateDescLabel(object param = null)
    {
        // A negative remaining time is clamped to 0, so the time > 0 test fails and only the plain
        // multiplier text is shown.
        float time = Mathf.Max((float)educationData.multipleHumanExplosionData.remainTime, 0f);
        float extra = educationData.humanExplosionConfig.getDurationExtra(time);

        // 当前人口爆发速度X1.1倍，在积累1分钟，即可提升到X1.2倍
        string str = string.Format(Common.LocalizedStringForKey("所有已解锁的房子,人口速度X{0}"), extra);
        if (time > 0 && !educationData.humanExplosionConfig.isMaxDurationExtra(time))
        {
            // The preview uses the multiplier at 60 more seconds, matching the "one minute" text.
            // With 90 seconds left, it shows the multiplier at 150 seconds.
            float next = educationData.humanExplosionConfig.getDurationExtra(time + 60);
            str = string.Format(Common.LocalizedStringForKey("当前人口爆发速度X{0},在积累1分钟，即可提升到X{1}"), extra, next);
        }
        mainNode.adapterNode.mainNode.titleDescLabel.text = str;

        updateBar();
    }
    void updateBar()
    {
        // The data's percent is multiplied by 100 before being given to the bar.
        mainNode.adapterNode.mainNode.barNode2.value = educationData.multipleHumanExplosionData.percent * 100;
        mainNode.adapterNode.mainNode.barNode2.titleLabel.text = DateTimeFormatter.ClockMinute.GetFormatString((int)educationData.multipleHumanExplosionData.remainTime);
    }

    void freeBtnEvent()
    {
        GuideDataHandler.PostNotification("Guide12TouchBtn2Notification", null);

        EducationNode.Instance.playRewardedVideoAd("humanexplosion", "ad_humanexplosion_click", playAdResult);
    }

    void gemBtnEvent()
    {
        // If costGem returns false, no time is added and nothing else happens.
        if (educationNode.costGem(educationData.humanExplosionConfig.gem.cost))
        {
            educationData.humanExplosionAddRemainTime(AdPropUseType.Gem);
            updateDescLabel();

            Track.TrackingGemCost("humanexplosion");
			TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem", "gem", "humanexplosion", (int)educationData.humanExplosionConfig.gem.cost);

            playAddTimeAni(educationData.humanExplosionConfig.getAddDuration());

            checkCanTrigger();
        }
    }

    void playAdResult(bool rewarded = true)
    {
        // A skipped or failed ad passes false, and no time is granted.
        if (rewarded)
        {
			educationData.humanExplosionAddRemainTime(AdPropUseType.Ad);
			updateDescLabel();

            playAddTimeAni(educationData.humanExplosionConfig.getAddDuration());

            checkCanTrigger();
        }
    }

    void playAddTimeAni(float time)
    {
        CommonUI.AdTimeAniNode ani = CommonUI.AdTimeAniNode.CreateInstance();
        // The animation is added to the bar's parent so it shares the bar's coordinates. It starts
        // at the bar's centre, then rises to 100 units above the bar's y while fading out over one
        // second.
        mainNode.adapterNode.mainNode.barNode2.parent.AddChild(ani);
        ani.titleLabel.text = string.Format("+{0}", DateTimeFormatter.Default.GetFormatString((int)time));
        ani.xy = mainNode.adapterNode.mainNode.barNode2.xy + mainNode.adapterNode.mainNode.barNode2.size / 2;
        Sequence s = FairyGUIAction.CreateSequence(ani, true);
        s.Append(ani.DoTweenMoveY(mainNode.adapterNode.mainNode.barNode2.y - 100f, 1f, true));
        s.Join(ani.DoTweenFade(0, 1f, true));
    }

    void checkCanTrigger()
    {
        EarnUIData data = educationData.getEarnHumanExplosionConfig(1);
        if (data == null) return;

        if (educationData.earnData.isMaxBuyCount(data.humanExplosionConfig)) return;

        // This counter persists across sessions and is never reset here. It grows only while an
        // upgrade is still buyable, and the guide is posted from the third such call onward,
        // provided the player has enough gems for the upgrade price.
        int count = Common.IntegerFromUserDefaults("guide11TriggerCount") + 1;
        Common.SetIntegerToUserDefaults(count, "guide11TriggerCount");
        if (count < 3) return;

        double price = educationData.earnData.getCostGem(data.humanExplosionConfig);
        if (educationData.checkGemEnough(price))
        {
            GuideDataHandler.PostNotificationGuide11();
        }
    }

    /// <summary>
    /// Set in OnInit and used by both updateTipsView and the gem click handler.
    /// </summary>
    ButtonUI.GemButton _gemButton;
}
