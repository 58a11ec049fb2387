/*
 * Shows a reward popup for either an achievement (HonorData) or a daily sign-in (SignData),
 * depending on which constructor built it, so one of the two fields stays null and every method
 * checks honor first, then sign. OnInit fills the page and count label from that data and wires
 * the ad button. A rewarded ad sets _byAds and then calls CloseBtnEvent, the same override used
 * for a plain close, so the claim always happens on close with the ad flag passed along.
 */
using EducationLib.Data;
using SignTaskUI;
using FairyGUI;

/// <summary>
/// GetRewardWindow
/// </summary>
public class GetRewardWindow : PopupWindow<GetRewardMainNode>
{
    private BaseUISource _uiSource;
    private HonorData honorData;
    private SignData _signData;

    private ButtonUI.AdButton _adButton;
    /// <summary>
    /// Set only by a rewarded ad result and passed as the second argument of claimHonorReward or
    /// claimSignReward; it stays false for a plain close.
    /// </summary>
    private bool _byAds;

    public GetRewardWindow(HonorData honorData) : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "SignTaskUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "SignTaskUI";
        this.ResourceName = "GetRewardMainNode";
        this.honorData = honorData;
    }

    public GetRewardWindow(SignData signData) : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "SignTaskUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "SignTaskUI";
        this.ResourceName = "GetRewardMainNode";
        this._signData = signData;
    }

    public override void Dispose()
    {
        this.honorData = null;
        this._uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        this.mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("恭喜获得");

        this._adButton = this.mainNode.adapterNode.mainNode.getBtn as ButtonUI.AdButton;
        this._adButton.text = Common.LocalizedStringForKey("双倍领取");
        this._adButton.onClick.Add(this.adBtnEvent);

        // Gem wins over lvUpPiece: an honor with gem 5 and lvUpPiece 3 shows page "gem" with "x5".
        // If both are zero or less, neither branch runs and the page and label keep their
        // defaults.
        if (this.honorData != null)
        {
            if (this.honorData.gem > 0)
            {
                this.mainNode.adapterNode.mainNode.rewardStatus.selectedPage = "gem";
                this.mainNode.adapterNode.mainNode.countLabel.text = string.Format("x{0}", this.honorData.gem);
            }
            else if (this.honorData.lvUpPiece > 0)
            {
                this.mainNode.adapterNode.mainNode.rewardStatus.selectedPage = "advanced";
                this.mainNode.adapterNode.mainNode.countLabel.text = string.Format("x{0}", this.honorData.lvUpPiece);
            }

            // One ad-show tracking event is sent per init, tagged by source: "achievement" here
            // and "sign" in the branch below.
            AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id, "achievement");
        }
        else if (this._signData != null)
        {
            this.mainNode.adapterNode.mainNode.rewardStatus.selectedPage = "gem";
            this.mainNode.adapterNode.mainNode.countLabel.text = string.Format("x{0}", this._signData.config.gem);

            AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id, "sign");
        }        
    }

    private void adBtnEvent()
    {
        if (this.honorData != null)
        {
            EducationUI.EducationNode.Instance.playRewardedVideoAd("achievement", "ad_achievement_click", this.playAdResult);
        }
        else if (this._signData != null)
        {
            EducationUI.EducationNode.Instance.playRewardedVideoAd("sign", "ad_sign_click", this.playAdResult);
        }
    }

    /// <summary>
    /// A false result leaves the window open with nothing claimed. A true result marks the claim as
    /// ad-driven before closing.
    /// </summary>
    private void playAdResult(bool rewarded = true)
    {
        if (rewarded)
        {
            this._byAds = true;
            this.CloseBtnEvent();
        }
    }

    public override void CloseBtnEvent()
    {
        if (this.honorData != null)
        {
            // The gem animation and haptic play here only when claimHonorReward returns true. The
            // sign branch below plays them every time.
            if (this.educationData.claimHonorReward(this.honorData, this._byAds))
            {
                EducationUI.EducationNode.Instance.runGemAnimation(null);
                TapticEngine.TriggerError();
            }
        }
        else if (this._signData != null)
        {
            this.educationData.claimSignReward(this._signData, this._byAds);
            // Clearing _signData means a second CloseBtnEvent call skips this branch and claims
            // nothing again.
            this._signData = null;
            EducationUI.EducationNode.Instance.runGemAnimation(null);
            TapticEngine.TriggerError();
        }

        base.CloseBtnEvent();
    }
}
