using EducationUI;
using OfflineRewardUI;

/// <summary>
/// Offline reward popup: the gold an area made while the player was away, paid into that area's
/// gold. The get button takes it; a watched ad takes it times the offline config's adsRate. The
/// window has no close button, so it is claimed once, either way.
/// </summary>
public class OfflineRewardWindow : PopupWindow<OfflineRewardMainNode> {
    private BaseUISource _uiSource;
    private double _originGold;
    private double _gold;
    private int _goldKey;
    private float _adsRate;
    private bool _getReward = false;

    /// <summary>
    /// originGold is the full output of the time away, gold the share of it paid (offlineCF).
    /// </summary>
    public OfflineRewardWindow(double originGold, double gold, int goldKey) : base() {
        _uiSource = new BaseUISource(true, new string[] { "OfflineRewardUI" });
        AddUISource(_uiSource);
        PackageName = "OfflineRewardUI";
        ResourceName = "OfflineRewardMainNode";
        _originGold = originGold;
        _gold = gold;
        _goldKey = goldKey;
    }

    public override void Dispose() {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit() {
        base.OnInit();

        _adsRate = DataHandler<OfflineDataHandler>.Instance.offlineConfig.adsRate;
        var node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = Common.LocalizedStringForKey("离线收益");
        node.descLabel.text = string.Format(Common.LocalizedStringForKey("离开期间产出{0}"), ObjectConvert.toMPString(_originGold));
        node.goldLabel.text = ObjectConvert.toMPString(_gold);
        node.getBtn.text = Common.LocalizedStringForKey("领取");
        node.getBtn.onClick.Add(getBtnEvent);
        node.doubleBtn.title = string.Format(Common.LocalizedStringForKey("get X{0} {1}"), _adsRate, ObjectConvert.toMPString(_gold * _adsRate));
        node.doubleBtn.onClick.Add(adBtnEvent);
    }

    private void getBtnEvent() {
        getReward(_gold);
    }

    private void adBtnEvent() {
        EducationNode.Instance.playRewardedVideoAd("offline", "ad_offline_click", playAdResult);
    }

    private void playAdResult(bool rewarded) {
        // A skipped ad leaves the window open.
        if (rewarded) {
            getReward(_gold * _adsRate);
        }
    }

    private void getReward(double gold) {
        if (_getReward) {
            return;
        }
        _getReward = true;
        educationData.addGold(gold, _goldKey);
        educationNode.runGoldAnimation();
        CloseBtnEvent();
    }
}
