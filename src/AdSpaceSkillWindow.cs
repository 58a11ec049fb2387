/*
 * Shows a popup that extends the remaining time of the current space skill, either by watching a
 * rewarded video or by spending gems. OnInit wires the buttons and fills the labels. It also
 * starts a one-second repeating timer that redraws the countdown bar, and it subscribes to the
 * earn-space-skill update action so the upgrade tips refresh. Dispose must undo both, or they keep
 * calling into a released window. Both purchase paths add time through spaceSkillAddRemainTime,
 * refresh the labels and bar, and float a "+duration" label above the bar. They then run
 * checkCanTrigger, which may post a guide notification.
 */
using UnityEngine;
using FairyGUI;
using Stores;
using DG.Tweening;
using CommonUI;
using EducationUI;
using ButtonUI;

public class AdSpaceSkillWindow : PopupWindow<AdSpaceSkillUI.AdSpaceSkillMainNode>
{
    /// <summary>
    /// Owns the loaded UI package; Dispose removes it.
    /// </summary>
    BaseUISource _uiSource;
    /// <summary>
    /// Filled in OnInit by an as-cast, so it is null if gemBtn is not a GemButton, and the next
    /// line that uses it would throw.
    /// </summary>
    ButtonUI.GemButton _gemButton;

    public AdSpaceSkillWindow()
    {
        _uiSource = new BaseUISource(true, "AdSpaceSkillUI");
        AddUISource(_uiSource);
        PackageName = "AdSpaceSkillUI";
        ResourceName = "AdSpaceSkillMainNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        // Undoes the repeating registration made in OnInit, which has no end of its own.
        Timers.inst.Remove(updateBar);
        // Undoes the subscription made in OnInit, so later earn updates stop reaching this window.
        educationData.updateEarnSpaceSkillAction -= updateTipsView;
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey ("天降灾难");
        _gemButton = mainNode.adapterNode.mainNode.gemBtn as ButtonUI.GemButton;
        mainNode.adapterNode.mainNode.freeBtn.onClick.Add (freeBtnEvent);
        _gemButton.onClick.Add (gemBtnEvent);
        // Switches the hadGem controller to page 1, the same page AdUnlockHouseWindow picks.
        mainNode.adapterNode.mainNode.hadGem.selectedIndex = 1;
        updateDescLabel();
        // In FairyGUI a repeat count of 0 means the timer fires every second until removed. The
        // direct call on the next line draws the bar right away instead of one second later.
        Timers.inst.Add(1f, 0, updateBar);
        updateBar();
        updateTipsView();
        mainNode.adapterNode.mainNode.goBtn.onClick.Add(gotoEarnEvent);
        mainNode.adapterNode.mainNode.goBtn.title = Common.LocalizedStringForKey("GO");
        // Subscribed after the first updateTipsView call, so the tips are drawn once here and then
        // again on each earn change.
        educationData.updateEarnSpaceSkillAction += updateTipsView;
        AdsManager.TrackingShowAds(EducationNode.Instance.mainData.currentEventData.id, "spaceskill");
    }

    void gotoEarnEvent()
    {
        PopupManager.Instance.ShowWindow<EarnWindow>();
    }
  
    void updateTipsView(){
        var skillId = educationData.spaceConfig.skill.id;
        // Null when the skill has no earn upgrade. The tips area then falls back to page 0, the
        // same page used when the upgrade is maxed.
        var earnConfig = educationData.getEarnSpaceSkillConfig(skillId);
        if (earnConfig != null)
        {
            var isMax = educationData.earnData.isMaxBuyCount(earnConfig.spaceSkillConfig);
            mainNode.adapterNode.mainNode.hadTips.selectedIndex = isMax ? 0 : 1;
            // Current duration is the base addDuration plus the bonus already earned, and the next
            // duration adds the next level's bonus instead. For example, a base of 60 with bonuses
            // of 30 and 45 shows 90->105, formatted. The int cast drops fractional seconds.
            var curDuration = (int)(educationData.spaceSkillConfig.addDuration + EducationNode.Instance.mainData.earnData.getAddTimeBySpaceSkill(skillId));
            var nextDuration = (int)(educationData.spaceSkillConfig.addDuration + EducationNode.Instance.mainData.earnData.getNextAddTimeBySpaceSkill(skillId));
            var curTime = DateTimeFormatter.Default.GetFormatString(curDuration);
            var nextTime = DateTimeFormatter.Default.GetFormatString(nextDuration);
            mainNode.adapterNode.mainNode.btnTipsLabel.text = string.Format(Common.LocalizedStringForKey("提升生效时间: {0}->{1}"), curTime, nextTime);
        }
        else
        {
            mainNode.adapterNode.mainNode.hadTips.selectedIndex = 0;
        }

        // The gem and free buttons show the same duration from getAddDuration, because both
        // purchase paths add that same amount.
        _gemButton.text = string.Format(Common.LocalizedStringForKey ("持续{0}"), DateTimeFormatter.Default.GetFormatString ((int)educationData.spaceSkillConfig.getAddDuration ()));
        _gemButton.countLabel.text = educationData.spaceSkillConfig.gem.cost.toMPString ();
        mainNode.adapterNode.mainNode.freeBtn.text = string.Format(Common.LocalizedStringForKey ("持续{0}"), DateTimeFormatter.Default.GetFormatString ((int)educationData.spaceSkillConfig.getAddDuration ()));
    }

    public override void CloseBtnEvent ()
    {
        base.CloseBtnEvent ();
    }

    void updateDescLabel(object param = null)
    {
        // The skill name comes from a key built out of the skill id; id 3 gives "spaceSkillName3".
        var name = Common.LocalizedStringForKey(string.Format("spaceSkillName{0}", educationData.spaceConfig.skill.id));
        var desc =  string.Format(Common.LocalizedStringForKey("AdSpaceSkillDesc"), name);
        mainNode.adapterNode.mainNode.titleDescLabel.text = desc;
        // Also redraws the bar, so a purchase shows the new remaining time at once instead of at
        // the next timer tick.
        updateBar();
    }

    /// <summary>
    /// The unused object parameter gives this method the callback signature that Timers.inst.Add
    /// and Remove need.
    /// </summary>
    void updateBar(object param = null)
    {
        // percent is scaled by 100, so 0.25 sets the bar value to 25.
        mainNode.adapterNode.mainNode.barNode2.value = educationData.multipleSpaceSkillData.percent * 100;
        mainNode.adapterNode.mainNode.barNode2.titleLabel.text = DateTimeFormatter.ClockMinute.GetFormatString((int)educationData.multipleSpaceSkillData.remainTime);
    }

    void freeBtnEvent()
    { 
        // The ad layer reports the outcome through playAdResult; nothing is granted here.
        EducationNode.Instance.playRewardedVideoAd("spaceskill", "ad_spaceskill_click", playAdResult);
    }

    void gemBtnEvent()
    { 
        // costGem returns false when the spend does not go through, and then nothing is added or
        // tracked.
        if (educationNode.costGem(educationData.spaceSkillConfig.gem.cost ))
        {
            educationData.spaceSkillAddRemainTime(AdPropUseType.Gem);
            updateDescLabel();
            Track.TrackingGemCost("spaceskill");
            TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem", "gem", "spaceskill", (int)educationData.spaceSkillConfig.gem.cost);
            playAddTimeAni(educationData.spaceSkillConfig.getAddDuration());
            checkCanTrigger();
        }
    }

    /// <summary>
    /// Only a rewarded result grants time; an unrewarded result changes nothing.
    /// </summary>
    void playAdResult(bool rewarded = true)
    {
        if (rewarded)
        {
            educationData.spaceSkillAddRemainTime(AdPropUseType.Ad);
            updateDescLabel();
            playAddTimeAni(educationData.spaceSkillConfig.getAddDuration());
            checkCanTrigger();
        }
    }

    /// <summary>
    /// Adds a floating label at the bar's center. Over one second the label moves to 100 units
    /// above the bar's top and fades to transparent at the same time, because the two tweens are
    /// joined.
    /// </summary>
    void playAddTimeAni(float time)
    {
        AdTimeAniNode n = AdTimeAniNode.CreateInstance();
        mainNode.adapterNode.mainNode.barNode2.parent.AddChild(n);
        n.titleLabel.text = string.Format("+{0}", DateTimeFormatter.Default.GetFormatString((int)time));
        // Bar position plus half its size is the bar's center.
        n.xy = mainNode.adapterNode.mainNode.barNode2.xy + (mainNode.adapterNode.mainNode.barNode2.size/2);
        var seq2 = n.CreateSequence ();
        seq2.Append (n.DoTweenMoveY (mainNode.adapterNode.mainNode.barNode2.y - 100, 1));
        seq2.Join (n.DoTweenFade (0, 1));
    }

    /// <summary>
    /// Counts purchases made while the skill's earn upgrade exists and is not maxed, keeping the
    /// count in user defaults so it survives restarts. From the third counted purchase on, it posts
    /// the guide notification whenever the player has enough gems for the next upgrade. A stored 1
    /// becomes 2 and returns; a stored 2 becomes 3 and goes on to the gem check. The count is never
    /// reset here, so every later purchase repeats the check.
    /// </summary>
    void checkCanTrigger(){
        var skillId = educationData.spaceConfig.skill.id;
        var earnConfig = educationData.getEarnSpaceSkillConfig(skillId);
        if (earnConfig == null)
        {
            return;
        }
        var isMax = educationData.earnData.isMaxBuyCount(earnConfig.spaceSkillConfig);
        if(isMax){
            return;
        }
        var count = Common.IntegerFromUserDefaults("guide11TriggerCount") + 1;
        Common.SetIntegerToUserDefaults(count, "guide11TriggerCount");
        if(count < 3){
            return;
        }
        double gemCost = educationData.earnData.getCostGem(earnConfig.spaceSkillConfig);
        var gem = educationData.checkGemEnough(gemCost);
        if (gem)
        {
            GuideDataHandler.PostNotificationGuide11();
        }
    }
}
