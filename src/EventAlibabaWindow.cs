/*
 * Reward popup for an event task that extends the task's expire time when the window closes. A
 * plain close adds Reward.Time. A completed rewarded ad, or removed ads, adds Time multiplied by
 * Reward.AdsRate instead. _getAdReward records which path ran, so the close does not add the plain
 * reward on top of the ad reward.
 */
using UnityEngine;
using FairyGUI;
using MPHelpers;
using EventAlibabaUI;
using Spine.Unity;
using EducationUI;

public class EventAlibabaWindow : PopupWindow<EventAlibabaMainNode> {
	private BaseUISource _uiSource;
	/// <summary>
	/// Set only by getAdReward and read by getReward during close.
	/// </summary>
	private bool _getAdReward = false;
	private SkeletonAnimation _effectSa;

	public EventAlibabaWindow() : base() {
		_uiSource = new BaseUISource(true, new string[] {"EventAlibabaUI"});
		AddUISource(_uiSource);
		PackageName = "EventAlibabaUI";
		ResourceName = "EventAlibabaMainNode";
		CanAppQuit = false;
	}

	public override void Dispose() {
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit() {
		base.OnInit();
		mainNode.adapterNode.closeButton.onClick.Add(CloseBtnEvent);
		mainNode.adapterNode.mainNode.freeBtn.onClick.Add(adBtnEvent);
		mainNode.adapterNode.mainNode.titleLabel1.text = Common.LocalizedStringForKey("死神的奖赏");
		mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("新的世界，让我助你一臂之力。");
		mainNode.adapterNode.mainNode.freeBtn.text = Common.LocalizedStringForKey("想要更爽3分钟！");
		// Expects at least one disaster entry; its id is placed into the icon URL.
		var disasterData = educationData.eventTaskDisasterDatas[0];
		var icon = string.Format("ui://EducationUI/EventCountIcon{0}", disasterData.id);
		mainNode.adapterNode.mainNode.disasterNode.icon = icon;
		if (DataHandler<ShopDataHandler>.Instance.adsRemoved == true) {
			mainNode.adapterNode.mainNode.freeBtn.status.selectedIndex = 1;
		} else {
			mainNode.adapterNode.mainNode.freeBtn.status.selectedIndex = 0;
		}
		AdsManager.TrackingShowAds(EducationNode.Instance.mainData.currentEventData.id, "eventalibaba");
	}

	/// <summary>
	/// getReward runs before the base close. Every close path reaches it, including the ad paths
	/// that end by calling this method.
	/// </summary>
	public override void CloseBtnEvent() {
		getReward();
		base.CloseBtnEvent();
	}

	protected override void OnShown() {
		base.OnShown();
	}

	private void adBtnEvent() {
		// With ads removed, the multiplied reward is granted at once and no video plays.
		if (DataHandler<ShopDataHandler>.Instance.adsRemoved) {
			getAdReward(true);
			CloseBtnEvent();
			return;
		}

		EducationNode.Instance.playRewardedVideoAd("eventalibaba", "ad_eventalibaba_click", playAdResult);
	}

/// <summary>
/// Example: Time 180 and AdsRate 2 extend the expire time by 360. With rewarded false nothing is
/// added here, and the close adds the plain Time.
/// </summary>
private void getAdReward(bool rewarded) {
	_getAdReward = rewarded;
	if (_getAdReward) {
			float time = educationData.currentEventData.taskData.config.Reward.Time;
			float adsRate = educationData.currentEventData.taskData.config.Reward.AdsRate;
			educationData.updateEventTaskExpireTime(time * adsRate);
		}
	}

	private void getReward() {
		// 没看广告
		if (!_getAdReward) {
			float time = educationData.currentEventData.taskData.config.Reward.Time;
			educationData.updateEventTaskExpireTime(time);
		}
	}

	/// <summary>
	/// A declined or failed ad leaves the window open, so the player can still close it and get the
	/// plain reward.
	/// </summary>
	private void playAdResult(bool rewarded) {
		if (rewarded) {
			getAdReward(rewarded);
			CloseBtnEvent();
		}
	}
}
