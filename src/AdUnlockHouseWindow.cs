/*
 * Shows a popup that unlocks a house, either by a rewarded video or by spending gems. The house
 * comes in through the constructor, and its unlock config supplies the displayed gold and gem
 * prices. Both paths call unlockHouse and then close the window.
 */
using UnityEngine;
using FairyGUI;
using Stores;

public class AdUnlockHouseWindow : PopupWindow<AdUnlockHouseUI.AdUnlockHouseMainNode>
{
    BaseUISource _uiSource;
    float _currentDelay;
    float _delay;
    HouseData _houseData;

    public AdUnlockHouseWindow(HouseData houseData)
    {
        _uiSource = new BaseUISource(true, "AdUnlockHouseUI");
        AddUISource(_uiSource);
        PackageName = "AdUnlockHouseUI";
        ResourceName = "AdUnlockHouseMainNode";
        _houseData = houseData;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        // Shows the gold price from the unlock config; the gem price goes on the gem button just
        // below.
        mainNode.adapterNode.mainNode.needLabel.text = string.Format(Common.LocalizedStringForKey("YOU NEED {0} GOLD COINS"), _houseData.config.unlock.gold.toMPString());
        mainNode.adapterNode.mainNode.freeBtn.onClick.Add(freeBtnEvent);
        ButtonUI.GemButton n = mainNode.adapterNode.mainNode.gemBtn as ButtonUI.GemButton;
        n.text = Common.LocalizedStringForKey("unlock");
        n.countLabel.text = _houseData.config.unlock.gem.toMPString();
        n.onClick.Add(gemBtnEvent);
        mainNode.adapterNode.mainNode.hadGem.selectedIndex = 1;
        AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id, "unlockhouse");
    }

    void freeBtnEvent()
    {
        EducationUI.EducationNode.Instance.playRewardedVideoAd("unlockhouse", "ad_unlock_house_click", playAdResult);
    }

    void gemBtnEvent()
    {
        // When costGem fails, the house stays locked and the window stays open.
        if (educationNode.costGem(_houseData.config.unlock.gem))
        {
            Track.TrackingGemCost("unlockhouse"); 
            TTrackerSDKManager.Instance.LogCostItem(educationData.userData.userLevel, "gem", "gem", "unlockhouse", (int)_houseData.config.unlock.gem); 
            // Tracking is logged before unlocking, and the window closes only after the unlock.
            educationData.unlockHouse(_houseData);
            CloseBtnEvent();
        }
    }

    void playAdResult(bool rewarded)
    {
        // An unrewarded video leaves the house locked and the window open.
        if (rewarded)
        {
            educationData.unlockHouse(_houseData);
            CloseBtnEvent();
        }
    }
}
