/*
 * Rebirth popup for the current event, driven by rebirthData.status. Status 2 offers an ad or gem
 * button that speeds up the unlock. Status 3 shows the rebirth button, enabled only while
 * isEventRebirthTarget holds. All three buttons lead to tripleBtnEvent. It either performs the
 * rebirth and reloads the education scene, or pays by ad or gems to unlock. While the window is
 * open, level changes and the rebirth unlock action refresh labels and buttons; Dispose removes
 * both subscriptions. OnUpdate rewrites the countdown each frame while a non-normal button page is
 * shown.
 */
using UnityEngine;
using FairyGUI;
using MPHelpers;
using EventRebirthUI;
using EducationUI;

public class EventRebirthWindow : PopupWindow<EventRebirthMainNode> {
	private BaseUISource _uiSource;

	public EventRebirthWindow() : base() {
		_uiSource = new BaseUISource(true, new string[] {"EventRebirthUI"});
		AddUISource(_uiSource);
		PackageName = "EventRebirthUI";
		ResourceName = "EventRebirthMainNode";
	}

	public override void Dispose() {
		educationData.currentEventData.rebirthData.unlockAction -= HandleOnEventRebirthUnlockAction;
		educationData.changeLevelEvent -= onChangeLevelEvent;
		_uiSource.RemovePackage();

		base.Dispose();
	}

	protected override void OnInit() {
		base.OnInit();

		// The three buttons share one handler, so the path taken depends on data state, not on
		// which button was clicked.
		mainNode.adapterNode.mainNode.tripleBtn.onClick.Add(tripleBtnEvent);
		mainNode.adapterNode.mainNode.adBtn.onClick.Add(tripleBtnEvent);
		mainNode.adapterNode.mainNode.gemBtn.onClick.Add(tripleBtnEvent);

		// Called once directly so the labels are filled before any level change arrives, then
		// subscribed for later changes.
		onChangeLevelEvent(educationData.userData.userLevel);
		educationData.changeLevelEvent += onChangeLevelEvent;

		// hadGem shows page 1 when the rebirth would yield gems and page 0 otherwise.
		mainNode.adapterNode.mainNode.hadGem.selectedIndex = 0;
		if (educationData.eventRebirthGem > 0) {
			mainNode.adapterNode.mainNode.hadGem.selectedIndex = 1;
		}

		// After at least one rebirth, this shows the accumulated humanOutput multiplier with one
		// decimal. Otherwise it names what a first rebirth restarts.
		if (educationData.currentEventData.rebirthData.count > 0) {
			var rate = educationData.currentEventData.rebirthData.humanOutput;
			mainNode.adapterNode.mainNode.nextDescLabel.text = Common.LocalizedStringForKey("下一轮重生奖励：");
			mainNode.adapterNode.mainNode.descLabel.text = string.Format(Common.LocalizedStringForKey("已享受人口价值加成X{0}"), rate.ToString("f1"));
		} else {
			mainNode.adapterNode.mainNode.nextDescLabel.text = Common.LocalizedStringForKey("你将获得：");
			string tips = Common.LocalizedStringForKey(educationData.currentEventData.objectConfig.Tips);
			mainNode.adapterNode.mainNode.descLabel.text = string.Format(Common.LocalizedStringForKey("重生会让{0}重新开始"), tips);
		}

		educationData.currentEventData.rebirthData.unlockAction += HandleOnEventRebirthUnlockAction;
		updateTakeEffectUI();
	}

	protected override void OnUpdate() {
		base.OnUpdate();
		// The countdown format switches at 3600 seconds. Up to one hour, ClockMinute is used;
		// above it, ClockHour. The remaining time is cut to whole seconds.
		if (mainNode.adapterNode.mainNode.btnStatus.selectedPage != "normal" && educationData.currentEventData.rebirthData.multipleData.remainTime > 0) {
			string timeString = string.Empty;
			if (educationData.currentEventData.rebirthData.multipleData.remainTime <= 3600) {
				timeString = DateTimeFormatter.ClockMinute.GetFormatString((int)educationData.currentEventData.rebirthData.multipleData.remainTime);
			} else {
				timeString = DateTimeFormatter.ClockHour.GetFormatString((int)educationData.currentEventData.rebirthData.multipleData.remainTime);
			}
			mainNode.adapterNode.mainNode.tipsLabel1.text = string.Format(Common.LocalizedStringForKey("等待时间: {0}"), timeString);
		}
	}

	private void tripleBtnEvent() {
		// Whenever the level target is met, the rebirth path wins, whatever the status is.
		if (educationData.isEventRebirthTarget) {
			educationData.upgradeEventRebirth();
			DataHandler<EventDataHandler>.Instance.updateEventClearData(educationData.currentEventData, true);
			// Clear data is updated before the scene reload is requested, and the
			// EventRebirthWindow popup option is then queued.
			SingletonData<PopupManager>.Instance.ReloadEducationScene(educationData.currentEventData.config.Key);
			SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.EventRebirthWindow);
		} else {
			if (educationData.currentEventData.rebirthData.status == 2) {
				if (educationData.currentEventData.rebirthData.takeEffect.needPlayAd) {
					EducationNode.Instance.playRewardedVideoAd("rebirth", "ad_rebirth_click", playAdResult);
				} else {
					// When costGem returns false, nothing is tracked, unlocked or redrawn.
					if (educationNode.costGem(educationData.currentEventData.rebirthData.takeEffect.config.Gem)) {
						Track.TrackingGemCost("rebirth");
						TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem", "gem", "rebirth", educationData.currentEventData.rebirthData.takeEffect.config.Gem);
						educationData.setEventRebirthUnlock(true);
						updateTakeEffectUI();
					}
				}
			}
		}
	}

	private void onChangeLevelEvent(int level) {
		// Statuses other than 2 and 3 leave tripleBtn's enabled state as it was.
		if (educationData.currentEventData.rebirthData.status == 2) {
			mainNode.adapterNode.mainNode.tripleBtn.enabled = true;
		} else if (educationData.currentEventData.rebirthData.status == 3) {
			mainNode.adapterNode.mainNode.tripleBtn.enabled = educationData.isEventRebirthTarget;
		}
		mainNode.adapterNode.mainNode.node2Label.text = string.Format(Common.LocalizedStringForKey("宝石+{0}"), ObjectConvert.toMPString(educationData.eventRebirthGem));
		// Example: eventRebirthHumanOutput 0.5 plus a current humanOutput of 1.5 shows 2.0.
		float percent = educationData.eventRebirthHumanOutput + educationData.currentEventData.rebirthData.humanOutput;
		mainNode.adapterNode.mainNode.node1Label.text = string.Format(Common.LocalizedStringForKey("人口价值X{0}"), percent.ToString("f1"));
	}

	public override void CloseBtnEvent() {
		base.CloseBtnEvent();
		// Pending rebirth gems are animated once after the close, then reset to zero so later
		// closes do not replay the animation.
		if (DataHandler<EventDataHandler>.Instance.eventReGem > 0) {
			EducationNode.Instance.runGemAnimation(null);
			DataHandler<EventDataHandler>.Instance.eventReGem = 0;
			EducationNode.Instance.updateResourceGemUI();
		}
	}

	/// <summary>
	/// Picks the button page from status and needPlayAd. The gem page also shows the config's Gem
	/// cost on the GemButton.
	/// </summary>
	private void updateTakeEffectUI() {
		if (educationData.currentEventData.rebirthData.status == 2) {
			if (educationData.currentEventData.rebirthData.takeEffect.needPlayAd) {
				mainNode.adapterNode.mainNode.adBtn.text = Common.LocalizedStringForKey("加速");
				mainNode.adapterNode.mainNode.btnStatus.selectedPage = "ad";
			} else {
				var btn = mainNode.adapterNode.mainNode.gemBtn as ButtonUI.GemButton;
				btn.text = Common.LocalizedStringForKey("加速");
				btn.countLabel.text = ObjectConvert.toMPString(educationData.currentEventData.rebirthData.takeEffect.config.Gem);
				mainNode.adapterNode.mainNode.btnStatus.selectedPage = "gem";
			}
		} else if (educationData.currentEventData.rebirthData.status == 3) {
			mainNode.adapterNode.mainNode.tripleBtn.text = Common.LocalizedStringForKey("重生");
			mainNode.adapterNode.mainNode.btnStatus.selectedPage = "normal";
			mainNode.adapterNode.mainNode.tripleBtn.enabled = educationData.isEventRebirthTarget;
			mainNode.adapterNode.mainNode.tipsLabel1.text = string.Format(Common.LocalizedStringForKey("需要等级达到{0}级"), educationData.currentEventData.rebirthData.targetLevel);
		}
	}

	/// <summary>
	/// Chooses pages the same way updateTakeEffectUI does, but always rewrites tipsLabel1 with the
	/// target level. For status 2, OnUpdate then overwrites it with the countdown while time
	/// remains.
	/// </summary>
	private void HandleOnEventRebirthUnlockAction() {
		if (educationData.currentEventData.rebirthData.status == 2) {
			if (educationData.currentEventData.rebirthData.takeEffect.needPlayAd) {
				mainNode.adapterNode.mainNode.btnStatus.selectedPage = "ad";
			} else {
				mainNode.adapterNode.mainNode.btnStatus.selectedPage = "gem";
			}
		} else if (educationData.currentEventData.rebirthData.status == 3) {
			mainNode.adapterNode.mainNode.btnStatus.selectedPage = "normal";
			mainNode.adapterNode.mainNode.tripleBtn.enabled = educationData.isEventRebirthTarget;
		}
		mainNode.adapterNode.mainNode.tipsLabel1.text = string.Format(Common.LocalizedStringForKey("需要等级达到{0}级"), educationData.currentEventData.rebirthData.targetLevel);
	}

	/// <summary>
	/// Only a rewarded result unlocks the rebirth and redraws the buttons.
	/// </summary>
	private void playAdResult(bool rewarded = true) {
		if (rewarded) {
			educationData.setEventRebirthUnlock(true);
			updateTakeEffectUI();
		}
	}
}
