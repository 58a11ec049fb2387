/*
 * Shows a popup that grants a free multi-level upgrade to one human or disaster stat after a
 * rewarded video. A constructor stores either HumanData or DisasterData together with a
 * MenuCellNodeType that selects the stat. OnInit reads the level bonus, computes the capped target
 * level for display and fills the icons and labels. When the video reports a reward, getAdReward
 * dispatches on the same type to one upgrade method, which calls educationData and sends a
 * tracking event, and then the popup closes.
 */
using FairyGUI;
using CommonUI;

public class AdFreeUpgradeWindow : PopupWindow<AdFreeUpgradePropUI.AdFreeUpgradeMainNode> {
    private BaseUISource _uiSource;
    private EducationUI.MenuCellNodeType _type;
    private HumanData _humanData;
    private DisasterData _disasterData;
    private int _nextLevel;
    private int _freeUpgradeLevel;
    /// <summary>
    /// Each constructor sets only one of _humanData and _disasterData and leaves the other null, so
    /// the type must match it: the three Human types need HumanData, and DisasterSpeed and
    /// DisasterSkill need DisasterData.
    /// </summary>
    public AdFreeUpgradeWindow (EducationUI.MenuCellNodeType type, HumanData humanData) {
        _type = type;
        _humanData = humanData;
        initUI();
    }
    public AdFreeUpgradeWindow (EducationUI.MenuCellNodeType type, DisasterData disasterData) {
        _type = type;
        _disasterData = disasterData;
        initUI();
    }

    private void initUI () {
        _uiSource = new BaseUISource(true,new string[]{"AdFreeUpgradePropUI"});
        this.AddUISource(_uiSource);

        PackageName = "AdFreeUpgradePropUI";
        ResourceName = "AdFreeUpgradeMainNode";
    }

    /// <summary>
    /// Releases the AdFreeUpgradePropUI package registered in initUI; this window adds no timers or
    /// event handlers of its own.
    /// </summary>
    public override void Dispose () {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit() {
        base.OnInit();
        // A type outside the five branches below leaves the icon empty and both levels at 0.
        string icon = string.Empty;
        int curLevel = 0;
        _nextLevel = 0;
        _freeUpgradeLevel= 0;
        // Every branch follows one pattern: read the bonus level count from the free-upgrade data
        // (id 0 for human stats, the disaster id for disaster stats), add it to the current level
        // and cap the sum at that stat's max, e.g. level 8 with a bonus of 3 and a max of 10 shows
        // Lv.10.
        if (_type == EducationUI.MenuCellNodeType.HumanExtraCount) {
            var otherUIData = educationData.getFreeUpgradeUIMoreOtherData (0);
            _freeUpgradeLevel = otherUIData.getLevelUpLevel();
            icon = "ui://EducationUI/HumanTouchIcon";
            curLevel = _humanData.extraCountLevel;
            _nextLevel = curLevel + _freeUpgradeLevel;
            if (_nextLevel > _humanData.config.extraCountMaxLevel) {
                _nextLevel = _humanData.config.extraCountMaxLevel;
            }
            // setOverStatus runs as soon as the popup initialises, whether or not the video is
            // later watched.
            otherUIData.setOverStatus();
        } else if (this._type == EducationUI.MenuCellNodeType.HumanSpeed) {
            var otherUIData = educationData.getFreeUpgradeUIMoreOtherData (0);
            _freeUpgradeLevel = otherUIData.getLevelUpLevel();
            icon = "ui://EducationUI/HumanSpeedIcon";
            curLevel = _humanData.speedLevel;
            _nextLevel = curLevel + _freeUpgradeLevel;
            if (_nextLevel > _humanData.config.speedMaxLevel) {
                _nextLevel = _humanData.config.speedMaxLevel;
            }
            otherUIData.setOverStatus();
        } else if (this._type == EducationUI.MenuCellNodeType.HumanOutput) {
            var otherUIData = educationData.getFreeUpgradeUIMoreOtherData (0);
            _freeUpgradeLevel = otherUIData.getLevelUpLevel();
            icon = "ui://EducationUI/HumanOutputIcon";
            curLevel = _humanData.outputLevel;
            _nextLevel = curLevel + _freeUpgradeLevel;
            if (_nextLevel > _humanData.config.outputMaxLevel) {
                _nextLevel = _humanData.config.outputMaxLevel;
            }
            otherUIData.setOverStatus();
        } else if (this._type == EducationUI.MenuCellNodeType.DisasterSpeed) {
            var otherUIData = educationData.getFreeUpgradeUIMoreOtherData(_disasterData.id);
            _freeUpgradeLevel = otherUIData.getLevelUpLevel();
            icon = "ui://EducationUI/EventSpeedIcon";
            curLevel = _disasterData.speedData.level;
            _nextLevel = curLevel + _freeUpgradeLevel;
            if (_nextLevel > _disasterData.speedConfig.maxLevel) {
                _nextLevel = _disasterData.speedConfig.maxLevel;
            }
            otherUIData.setOverStatus();
        } else if (this._type == EducationUI.MenuCellNodeType.DisasterSkill) {
            var otherUIData = educationData.getFreeUpgradeUIMoreOtherData(_disasterData.id);
            _freeUpgradeLevel = otherUIData.getLevelUpLevel();
            icon = "ui://EducationUI/EventSkillIcon";
            curLevel = _disasterData.skillData.level;
            _nextLevel = curLevel + _freeUpgradeLevel;
            if (_nextLevel > _disasterData.skillConfig.maxLevel) {
                _nextLevel = _disasterData.skillConfig.maxLevel;
            }
            otherUIData.setOverStatus();
        }
        mainNode.adapterNode.mainNode.lastNode.iconNode.url = icon;
        mainNode.adapterNode.mainNode.nextNode.iconNode.url = icon;
        mainNode.adapterNode.mainNode.closeButton.onClick.Add(CloseBtnEvent);
        mainNode.adapterNode.mainNode.lastLabel.text = string.Format (Common.LocalizedStringForKey("Lv.{0}"), curLevel);
        mainNode.adapterNode.mainNode.nextLabel.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"), _nextLevel);
        mainNode.adapterNode.mainNode.freeBtn.onClick.Add(adBtnEvent);
        // The title formats the uncapped bonus count, while nextLabel shows the capped level.
        mainNode.adapterNode.mainNode.titleLabel.text = string.Format (Common.LocalizedStringForKey("ad free upgrade desc"), _freeUpgradeLevel);
        AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id,"freeupgrade");
    }

    /// <summary>
    /// showAni plays in OnShown rather than OnInit, once the window is actually displayed.
    /// </summary>
    protected override void OnShown() {
        base.OnShown();
        this.mainNode.adapterNode.mainNode.showAni.Play();
    }

    private void adBtnEvent () {
        EducationUI.EducationNode.Instance.playRewardedVideoAd("freeupgrade","ad_freeupgrade_click",this.playAdResult);
    }

    private void getAdReward (bool rewarded) {
        // The dispatch mirrors the branches in OnInit; an unmatched type upgrades nothing.
        if (_type == EducationUI.MenuCellNodeType.HumanExtraCount) {
            upgradeHumanExtraCountAd(rewarded);
        } else if (_type == EducationUI.MenuCellNodeType.HumanSpeed) {
            upgradeHumanSpeedUpAd(rewarded);
        } else if (_type == EducationUI.MenuCellNodeType.HumanOutput) {
            upgradeHumanOutputAd(rewarded);
        } else if (_type == EducationUI.MenuCellNodeType.DisasterSpeed) {
            upgradeDisasterSpeed(rewarded);
        } else if (_type == EducationUI.MenuCellNodeType.DisasterSkill) {
            upgradeDisasterSkill(rewarded);
        }
    }

    /// <summary>
    /// Only a rewarded result applies the upgrade and closes the popup; any other result leaves it
    /// open with the free button still wired.
    /// </summary>
    private void playAdResult (bool rewarded) {
        if (rewarded) {
            getAdReward (rewarded);
            this.CloseBtnEvent();
        }
    }

    private void upgradeHumanSpeedUpAd (bool rewarded = true) {
        if (rewarded) {
            // The upgrade receives _freeUpgradeLevel rather than the capped difference shown in
            // the labels, e.g. level 9 with a bonus of 3 and a max of 10 still passes 3.
            educationData.customUpgradeHumanSpeed(_freeUpgradeLevel);
            // The level is read after the upgrade call, so the event carries whatever speedLevel
            // holds once educationData has run.
            GameSDK.ChannelManager.Instance.TrackingSpeedUpUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _humanData.speedLevel, EducationUI.EducationNode.Instance.mainData.currentEventData.id);
        }
    }

    private void upgradeHumanOutputAd (bool rewarded = true) {
        if (rewarded) {
            educationData.customUpgradeHumanOutput(_freeUpgradeLevel);
            GameSDK.ChannelManager.Instance.TrackingOutputUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _humanData.outputLevel, EducationUI.EducationNode.Instance.mainData.currentEventData.id);
        }
    }

    private void upgradeHumanExtraCountAd (bool rewarded = true) {
        if (rewarded) {
            educationData.customUpgradeHumanExtraCount(_freeUpgradeLevel);
            GameSDK.ChannelManager.Instance.TrackingExtraCountUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _humanData.extraCountLevel, EducationUI.EducationNode.Instance.mainData.currentEventData.id);
        }
    }

    private void upgradeDisasterSkill(bool rewarded = true) {
        if (rewarded) {
            // The disaster paths pass the DisasterData itself along with the bonus, and they
            // report the disaster id as an extra tracking field.
            educationData.upgradeDisasterSkill(_disasterData, _freeUpgradeLevel);
            GameSDK.ChannelManager.Instance.TrackingDisasterSkillUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _disasterData.skillData.level, EducationUI.EducationNode.Instance.mainData.currentEventData.id, _disasterData.id);
        }
    }

    private void upgradeDisasterSpeed(bool rewarded = true) {
        if (rewarded) {
            educationData.upgradeDisasterSpeed(_disasterData, _freeUpgradeLevel);
            GameSDK.ChannelManager.Instance.TrackingDisasterSpeedUpUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _disasterData.speedData.level, EducationUI.EducationNode.Instance.mainData.currentEventData.id, _disasterData.id);
        }
    }
}
