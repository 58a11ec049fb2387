/*
 * Level-up reward popup. Each close path that grants the reward runs getAdReward before closing,
 * and a rewarded ad multiplies the gold by levelUpAdGoldCF. _getReward records that a reward was
 * granted, so CloseBtnEvent plays the gold animation. CloseBtnEvent also clears
 * educationNode.popupLevelupWindow.
 */
using UnityEngine;
using FairyGUI;
using MPHelpers;
using EducationUI;
using LevelUpUI;
using GameLib.NotificationCenter;

public class LevelUpWindow : PopupWindow<LevelUpRewardMainNode> {
    private BaseUISource _uiSource;
    private bool _getReward = false;
	/// <summary>
	/// Multiplier copied from config in OnInit. Both the button label and the ad reward use it, so
	/// they always agree.
	/// </summary>
	private double _levelUpAdGoldCF;

    public LevelUpWindow() : base() {
        _uiSource = new BaseUISource(true, new string[] { "LevelUpUI" });
        AddUISource(_uiSource);
        PackageName = "LevelUpUI";
        ResourceName = "LevelUpRewardMainNode";

    }

    public override void Dispose() {

        _uiSource.RemovePackage();

        base.Dispose();
    }

    protected override void OnInit() {
        base.OnInit();

		_levelUpAdGoldCF = educationData.userData.Config.levelUpAdGoldCF;
		// Stamps levelupTime with the NTP time at the moment the window opens.
		educationData.levelupTime = NTPManger.Instance.time;
		var doubleBtn = mainNode.adapterNode.mainNode.doubleBtn as ButtonUI.AdButton;
		mainNode.adapterNode.mainNode.doubleBtn.onClick.Add(adBtnEvent);

		reloadCostGemView();
		reloadAdBtnStatus();

        if (DataHandler<ShopDataHandler>.Instance.adsRemoved) {
            doubleBtn.status.selectedIndex = 1;
        } else {
            doubleBtn.status.selectedIndex = 0;
        }
		mainNode.adapterNode.mainNode.adStatus.selectedIndex = 0;
		mainNode.adapterNode.closeBtnAni.Play();
		mainNode.adapterNode.closeButton1.onClick.Add(closeLevelUpEvent);
		// Shows the level about to be reached, userLevel + 1, because upgradeLevel runs only when
		// the reward is taken.
		mainNode.adapterNode.mainNode.titleLabel3.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"), educationData.userData.userLevel + 1);
		AdsManager.TrackingShowAds(EducationNode.Instance.mainData.currentEventData.id, "levelup");
		}

		private void closeLevelUpEvent() {
			getAdReward(false);
			CloseBtnEvent();
		}

    private void reloadAdBtnStatus(NotificationMessage msg = null) {
		// Example: base gold 1000 and multiplier 3 produce a label with X3 and 3000 formatted by
		// toMPString.
		double gold = educationData.getLevelUpGetGold() * _levelUpAdGoldCF;
		mainNode.adapterNode.mainNode.doubleBtn.title = string.Format(Common.LocalizedStringForKey("get X{0} {1}"), _levelUpAdGoldCF, ObjectConvert.toMPString(gold));
	}

    /// <summary>
    /// The label is refreshed whatever the result. A declined ad leaves the window open, so
    /// closeButton1 can still grant the base gold.
    /// </summary>
    private void playAdResult(bool rewarded) {
		reloadAdBtnStatus();
        if (rewarded) {
			getAdReward(true);
			CloseBtnEvent();
        }
    }

	/// <summary>
	/// A true promote multiplies the base gold; false grants it unchanged. Either way
	/// upgradeLevel(0) runs before the gold is added, and _getReward is set.
	/// </summary>
	private void getAdReward(bool promote) {
		double gold = 0;
		if (promote) {
			gold = educationData.getLevelUpGetGold() * _levelUpAdGoldCF;
		} else {
			gold = educationData.getLevelUpGetGold();
		}
		educationData.upgradeLevel(0);
		educationData.outputAddGold(gold);
		_getReward = true;
	}

	private void reloadCostGemView() {
	}

    private void adBtnEvent() {

		EducationNode.Instance.playRewardedVideoAd("levelup", "ad_levelup_click", playAdResult);
    }

    private void costGemEvent() {
		getAdReward(false);
        if (EducationNode.Instance != null) {
            EducationNode.Instance.playInterstitialAd();
        }
        CloseBtnEvent();
	}

	private void gemBtnEvent() {
		if (educationNode.costGem(educationData.userData.Config.levelUpGem)) {
			costGemEvent();
			Track.TrackingGemCost("levelup");
			TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem", "gem", "levelup", (int)educationData.userData.Config.levelUpGem);
		}
	}

    /// <summary>
    /// The flag reset and gold animation happen before the base close runs.
    /// </summary>
    public override void CloseBtnEvent() {
        educationNode.popupLevelupWindow = false;
        if (_getReward) {
            EducationNode.Instance.runGoldAnimation();
			TapticEngine.TriggerError();
		}
        base.CloseBtnEvent();
    }

}
