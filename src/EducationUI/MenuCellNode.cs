/*
 * Renders one menu entry of the education screen into its child MenuNode and carries out that
 * entry's action on tap; MenuUIData.type selects the kind, which can be an event scene, a human
 * upgrade, a disaster upgrade, an ad boost, a remove-ads purchase or the razor switch. reloadData
 * binds the MenuUIData and EducationData and drops the previous subscriptions. A per-kind
 * reload*Data method then subscribes to the data events that can change the entry and draws it
 * through reloadView and reloadCellView. reloadCellView calls each reloadViewBy* method, and each
 * one acts only on its own kinds, setting labels, the status controller page and touchable;
 * buttonEvent dispatches to the buttonEventBy* methods in the same way. Paid upgrades spend gold
 * or pieces through EducationData, upgrade, log and redraw. OnUpdate refreshes ad countdowns about
 * once a second, and Dispose removes the handlers the cell subscribed.
 */
using FairyGUI;

namespace EducationUI
{
    public class MenuCellNode : GComponent
    {
        /// <summary>
        /// Seconds accumulated from Time.deltaTime since the last countdown refresh in OnUpdate. It
        /// is shared by the AdTapHouse and DisasterAd paths, and a cell only ever has one type at a
        /// time.
        /// </summary>
        float _currentDelay;
		/// <summary>
		/// The MenuNode child at index 0, assigned in ConstructFromXML. Every view and update
		/// method writes its labels, icon and status page, so it must be set before reloadData is
		/// called.
		/// </summary>
		public MenuNode node;
        /// <summary>
        /// User-defaults key holding the razor switch state. It is read to pick the on/off label
        /// and flipped by buttonEvent on the second and later taps.
        /// </summary>
        public const string SwitchKeyName = "SwitchKeyName";
        /// <summary>
        /// User-defaults key that records whether the switch cell has been tapped once. The first
        /// tap only sets it and does not toggle SwitchKeyName.
        /// </summary>
        public const string SwitchKeyFirst = "SwitchKeyFirst";
        public const string URL = "ui://i5c3g3lslv78tadiya";
        /// <summary>
        /// Entry bound by reloadData and nulled by clearCacheData. Most methods dereference it
        /// without a null check, so they rely on reloadData having run.
        /// </summary>
        private MenuUIData _uiData;
        /// <summary>
        /// Shared game data that this cell subscribes to. clearCacheData checks it for null before
        /// unsubscribing, because it is null until the first reloadData call.
        /// </summary>
        private EducationData eduData;
        /// <summary>
        /// Guard for reloadView. It is true only from the moment reloadView sets it until
        /// reloadCellView clears it at its own start, so each reloadView call outside that short
        /// window draws the cell immediately.
        /// </summary>
        private bool _reloadDirty;
        #region AdTapHouse

        /// <summary>
        /// Listens for rewarded-ad results so that the cell redraws after an ad finishes, then
        /// draws it. It reads the fields set by reloadData rather than its parameters, so it must
        /// be called after those fields are assigned.
        /// </summary>
        public void reloadAdTapHouseData(MenuUIData menuUIData, EducationData educationData)
        {
            SingletonData<AdsManager>.Instance.requestAdResultEvent += requestRewardAdResult;
            reloadView();
        }

        /// <summary>
        /// Shows the tap-house ad boost. While the boost's multipleData has not expired, the page
        /// is "adUpgradeing" and the ad label shows the remaining time; otherwise the page is
        /// "adUpgrade" and the label reads FREE.
        /// </summary>
        void reloadViewByAdTapHouse()
        {
            if (_uiData.type == MenuCellNodeType.AdTapHouse)
            {
                touchable = true;
                // The default page is set first and then replaced when the boost is still running,
                // so exactly one of the two pages ends up selected.
                node.status.selectedPage = "adUpgrade";

                if (!eduData.tapHouseData.multipleData.isExpired)
                {
                    node.status.selectedPage = "adUpgradeing";
                }

                node.iconNode.url = "ui://EducationUI/AdAutoIcon";
                node.levelLabel.text = string.Empty;
                node.descLabel.text = Common.LocalizedStringForKey("AutoClickHouseDesc");
                node.nameLabel.text = Common.LocalizedStringForKey("AutoClickHouse");
                // remainTime is cast to int before formatting, which drops fractions. For example,
                // 125.7 seconds is passed as 125.
                node.adLabel.text = eduData.tapHouseData.multipleData.isExpired ? Common.LocalizedStringForKey("FREE") : DateTimeFormatter.ClockMinute.GetFormatString((int)eduData.tapHouseData.multipleData.remainTime);
            }
        }

        /// <summary>
        /// Opens the tap-house ad window through the popup manager. It does not spend or check
        /// anything itself.
        /// </summary>
        void buttonEventByAdTapHouse()
        {
            if (_uiData.type == MenuCellNodeType.AdTapHouse)
            {
                AdAutoWindow window = new AdAutoWindow();
                SingletonData<PopupManager>.Instance.ShowWindow(window);
            }
        }

        /// <summary>
        /// Per-frame hook that refreshes the ad countdown for AdTapHouse and DisasterAd cells.
        /// Other types do nothing here, but the type check still dereferences _uiData, so
        /// reloadData must have bound an entry before the cell updates.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (_uiData.type == MenuCellNodeType.AdTapHouse)
            {
                _currentDelay += UnityEngine.Time.deltaTime;

                // Throttles the refresh to about once a second. At 0.016 s per frame, the
                // accumulator reaches 1.008 after 63 frames, passes this check, and is then reset
                // to 0, so the 0.008 overshoot is discarded rather than carried over.
                if (_currentDelay < 1)
                {
                    return;
                }

                _currentDelay = 0;

                // Writes the same countdown text and page as reloadViewByAdTapHouse, so the label
                // keeps ticking without a full redraw.
                node.adLabel.text = eduData.tapHouseData.multipleData.isExpired ? Common.LocalizedStringForKey("FREE") : DateTimeFormatter.ClockMinute.GetFormatString((int)eduData.tapHouseData.multipleData.remainTime);

                node.status.selectedPage = "adUpgrade";

                if (!eduData.tapHouseData.multipleData.isExpired)
                {
                    node.status.selectedPage = "adUpgradeing";
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterAd)
            {
                // Same one-second throttle as the tap-house branch, using the same accumulator.
                _currentDelay += UnityEngine.Time.deltaTime;

                if (_currentDelay < 1)
                {
                    return;
                }

                _currentDelay = 0;

                // The disaster ad reads its timer from _uiData.disasterData.ad instead of
                // eduData.tapHouseData.
                node.adLabel.text = _uiData.disasterData.ad.multipleData.isExpired ? Common.LocalizedStringForKey("FREE") : DateTimeFormatter.ClockMinute.GetFormatString((int)_uiData.disasterData.ad.multipleData.remainTime);

                node.status.selectedPage = "adUpgrade";

                if (!_uiData.disasterData.ad.multipleData.isExpired)
                {
                    node.status.selectedPage = "adUpgradeing";
                }
                else {
                    // Runs on each one-second tick while this disaster ad's multipleData is
                    // expired, asking EducationNode to rebuild the menu.
                    EducationNode.Instance.updateMenuUI();
                }
            }
        }

        #endregion

        #region ChanegScene
        /// <summary>
        /// Subscribes to level changes and event status changes, because both can move a scene
        /// entry between its locked, unlocked and open states. It then draws the entry.
        /// </summary>
        public void reloadChangeSceneData(MenuUIData menuUIData, EducationData educationData)
        {
            eduData.changeLevelEvent += changeLevelEvent;
            eduData.eventStatusChange += eventStatusEvent;
            reloadView();
        }

        /// <summary>
        /// Handler for eduData.eventStatusChange that redraws the entry.
        /// </summary>
        void eventStatusEvent()
        {
            reloadView();
        }

        /// <summary>
        /// Chooses the scene entry's look in a fixed priority order. The current event comes first,
        /// then IsOpen, then config.IsSoon, then OnlyUnlock, and anything else counts as locked. An
        /// event that is both open and IsSoon therefore shows as open.
        /// </summary>
        void reloadViewByChangeScene()
        {
            if (_uiData.type == MenuCellNodeType.ChangeScene)
            {
                int unlockLevel = _uiData.eventData.config.UnlockLevel;
                // The previous event is looked up before the branches. Only the IsSoon branch and
                // the final locked branch read it, to name where the unlock level must be reached.
                EventData lastEventData = eduData.getLastEventData(_uiData.eventData);

                // The event being played is shown with a tick and made untouchable, so it cannot
                // be re-entered from its own cell.
                if (_uiData.eventData.id == eduData.currentEventData.id)
                {
                    touchable = false;
                    node.nameLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Title);
                    node.descLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Desc);
                    node.iconNode.url = _uiData.eventData.objectConfig.ShowUrl;
                    node.status.selectedPage = "tick";
                    node.levelLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Tips);
                    return;
                }
                else if (_uiData.eventData.status == OpenStatus.IsOpen)
                {
                    touchable = true;
                    node.nameLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Title);
                    node.descLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Desc);
                    node.levelLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Tips);
                    node.iconNode.url = _uiData.eventData.objectConfig.ShowUrl;
                    node.status.selectedPage = "gotoEvent";
                    // "Lv:{0}" is itself a localization key used as a format string. With
                    // UnlockLevel 20, the localized pattern receives 20.
                    node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), unlockLevel);
                    node.gotoLabel.text = Common.LocalizedStringForKey("GOTO");
                    return;
                }
                else if (_uiData.eventData.config.IsSoon)
                {
                    touchable = true;
                    // This empty value is overwritten by the Tips text a few lines below.
                    node.levelLabel.text = string.Empty;
                    node.nameLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Title);
                    node.descLabel.text = Common.LocalizedStringForKey("eventDesc3");
                    node.levelLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Tips);
                    node.iconNode.url = _uiData.eventData.objectConfig.ShowUrl;
                    node.status.selectedPage = "eventLock";

                    string tips = Common.LocalizedStringForKey(lastEventData.objectConfig.Tips);
                    // Builds the unlock hint from the localized pattern. With UnlockLevel 15 and
                    // the previous event's localized Tips, the pattern receives 15 as {0} and that
                    // text as {1}.
                    string str = string.Format(Common.LocalizedStringForKey("REACH LV{0} IN {1}"), unlockLevel, tips);
                    node.eventLockLabel.text = str;
                    return;
                }
                else if (_uiData.eventData.status == OpenStatus.OnlyUnlock)
                {
                    touchable = true;
                    node.nameLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Title);
                    node.descLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Desc);
                    node.levelLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Tips);
                    node.iconNode.url = _uiData.eventData.objectConfig.ShowUrl;
                    node.status.selectedPage = "unlockEvent";
                    node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), unlockLevel);
                    return;
                }
                else
                {
                    touchable = true;
                    node.nameLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Title);
                    node.descLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Desc);
                    node.levelLabel.text = Common.LocalizedStringForKey(_uiData.eventData.objectConfig.Tips);
                    node.iconNode.url = _uiData.eventData.objectConfig.ShowUrl;
                    node.status.selectedPage = "eventLock";

                    string tips = Common.LocalizedStringForKey(lastEventData.objectConfig.Tips);
                    string str = string.Format(Common.LocalizedStringForKey("REACH LV{0} IN {1}"), unlockLevel, tips);
                    node.eventLockLabel.text = str;
                }
            }
        }

        /// <summary>
        /// Acts on a scene tap. An open event is entered, a status of Soon or a config flagged
        /// IsSoon shows the coming-soon window, and every other status shows the rebirth window.
        /// </summary>
        void buttonEventByChangeScene()
        {
            if (_uiData.type == MenuCellNodeType.ChangeScene)
            {
                if (_uiData.eventData.status == OpenStatus.IsOpen)
                {
                    // The offline time of the event being left is recorded before any switching,
                    // while mainData.currentEventData still points at it.
                    DataHandler<EventDataHandler>.Instance.updateLastOfflineTime(EducationNode.Instance.mainData.currentEventData);
                    // Stores the event's config key under "currentSceneName" before the scene
                    // reload, so the chosen scene is already saved when the reload reads it back.
                    Common.SetStringToUserDefaults(_uiData.eventData.config.Key, "currentSceneName");
                    EducationNode.Instance.mainData.unlockEventById(_uiData.eventData.id);
                    SingletonData<PopupManager>.Instance.ReloadEducationScene(_uiData.eventData.config.Key);
                    TTrackerSDKManager.Instance.LogStartPlay(EducationNode.Instance.mainData.userData.userLevel, "进入区域", _uiData.eventData.id);

                    // After entering a scene, the login notification is scheduled only when
                    // notifications are allowed.
                    var isAllowed = SingletonData<NotificationManager>.Instance.GetNotificationsAllowed();
                    if (isAllowed)
                    {
                        SingletonData<NotificationManager>.Instance.ScheduleLogin();
                    }
                }
                else if (_uiData.eventData.status == OpenStatus.Soon || _uiData.eventData.config.IsSoon)
                {
                    ComingSoonWindow window = new ComingSoonWindow(_uiData.eventData);
                    SingletonData<PopupManager>.Instance.ShowWindow(window);
                }
                else
                {
                    RebirthWindow window = new RebirthWindow(_uiData.eventData);
                    SingletonData<PopupManager>.Instance.ShowWindow(window);
                }
            }
        }

        #endregion

        #region Disaster
        /// <summary>
        /// Chooses subscriptions by disaster type. Upgradable entries (not at their max level)
        /// listen to resource changes so that affordability updates. A count entry also listens to
        /// level changes, because its next unit may be granted by user level. The ad entry listens
        /// only to updateEarnDisasterAction.
        /// </summary>
        public void reloadDisasterData(MenuUIData menuUIData, EducationData educationData)
        {
            bool isNeed = false;

            if (_uiData.type == MenuCellNodeType.DisasterCount)
            {
                if (!_uiData.disasterData.isCountMaxLevel)
                {
                    isNeed = true;
                    // Only the count entry watches level changes. The other disaster types
                    // re-check their user-level lock only on a resource change or an explicit
                    // redraw.
                    eduData.changeLevelEvent += changeLevelEvent;
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSkill)
            {
                if (!_uiData.disasterData.isSkillMaxLevel)
                {
                    isNeed = true;
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSpeed)
            {
                if (!_uiData.disasterData.isSpeedMaxLevel)
                {
                    isNeed = true;
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterOutput)
            {
                if (!_uiData.disasterData.isOutputMaxLevel)
                {
                    isNeed = true;
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSkillLvUp)
            {
                if (!_uiData.disasterData.isSkillLvUpMaxLevel)
                {
                    isNeed = true;
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterAd)
            {
                eduData.updateEarnDisasterAction += updateDisasterAction;
            }

            // Entries already at max level subscribe to nothing here, so they stay as drawn until
            // reloadData runs again.
            if (isNeed)
            {
                eduData.changeResourceEvent += changeResourceEvent;
            }

            reloadView();
        }

        void reloadViewByDisaster()
        {
            // Branch order decides the state: user-level lock first, then a count granted by user
            // level below the max, then max count, then gold price.
            if (_uiData.type == MenuCellNodeType.DisasterCount)
            {
                // The gold icon is restored to its initial size on every redraw, because the
                // level-granted branch below shrinks it to 0×0. Without this reset, the icon would
                // stay hidden after the entry returns to a gold price.
                node.goldIcon.SetSize(node.goldIcon.initWidth, node.goldIcon.initHeight);
                // Shows "+1" for the next purchase. The max-count branch overwrites it with the
                // actual count.
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Count:{0}"), "+1");
                node.descLabel.text = Common.LocalizedStringForKey("杀人收益提升") + "X" + _uiData.disasterData.getNextOutputAddition();
                node.nameLabel.text = Common.LocalizedStringForKey(_uiData.disasterData.objectConfig.Title);

                if (this.eduData.userData.userLevel < _uiData.disasterData.countConfig.unlockLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                   node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.countConfig.unlockLevel);
                }
                else if (_uiData.disasterData.countData.canCostByUserLevel && !_uiData.disasterData.isCountMaxLevel)
                {
                    int unlockUserLevel = _uiData.disasterData.countData.costUserLevel;

                    if (this.eduData.userData.userLevel >= unlockUserLevel)
                    {
                        touchable = true;
                        node.status.selectedPage = "unlock";
                        node.priceLabel.text = Common.LocalizedStringForKey("立即获得");

                        // Hides the gold icon because no gold is charged in this state;
                        // buttonEventByDisaster also skips costGold when canCostByUserLevel is
                        // set.
                        node.goldIcon.SetSize(0, 0);
                    }
                    else
                    {
                        touchable = false;
                        node.status.selectedPage = "lock";
                        node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), unlockUserLevel);
                    }
                }
                else if (_uiData.disasterData.isCountMaxLevel)
                {
                    touchable = false;
                    node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Count:{0}"), _uiData.disasterData.count);
                   node.descLabel.text = string.Empty;
                    node.status.selectedPage = "maxLevel";
                    node.maxLevel.text = Common.LocalizedStringForKey("数量已满");
                }
                else
                {
                    // Gold price path. touchable follows checkGoldEnough, so an unaffordable entry
                    // shows "notenough" and cannot be tapped.
                    double cost = _uiData.disasterData.countData.cost;
                    touchable = eduData.checkGoldEnough(cost);
                    node.priceLabel.text = ObjectConvert.toMPString(cost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
                }

                // The icon URL is built from the disaster id. For id 3, the URL ends in
                // EventCountIcon3.
                string url = string.Format("ui://EducationUI/EventCountIcon{0}", _uiData.disasterData.id);
                node.iconNode.url = url;
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSpeed)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.speedData.level);
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("Speed:{0}"), _uiData.disasterData.speed.ToString("#0.00"));
                node.nameLabel.text = Common.LocalizedStringForKey("disasterSpeedName");

                // Speed, skill and output entries share the same order of checks: user-level lock,
                // max level, no units owned (count 0 shows "need unlock"), and then price. Speed
                // and skill also have a free-upgrade check before the gold check.
                if (this.eduData.userData.userLevel < _uiData.disasterData.speedConfig.unlockLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                    node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.speedConfig.unlockLevel);
                }
                else if (_uiData.disasterData.isSpeedMaxLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "maxLevel";
                }
                else if (_uiData.disasterData.count == 0)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                    node.lockLabel.text = Common.LocalizedStringForKey("need unlock");
                }
                else if (eduData.getFreeUpgradeUIMoreOtherData(_uiData.disasterData.id).isEffectStatus(3))
                {
                    touchable = true;
                    double cost = _uiData.disasterData.speedData.cost;
                    node.priceLabel.text = ObjectConvert.toMPString(cost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                }
                else {
                    double cost = _uiData.disasterData.speedData.cost;
                    touchable = eduData.checkGoldEnough(cost);
                    node.priceLabel.text = ObjectConvert.toMPString(cost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
                }

                node.iconNode.url = "ui://EducationUI/EventSpeedIcon";
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSkill)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.skillData.level);
                // skillTriggerInterval is shown with two decimals under the "SkillDuration:{0}"
                // key; for example, 2.5 becomes "2.50".
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("SkillDuration:{0}"), _uiData.disasterData.skillTriggerInterval.ToString("#0.00"));
                node.nameLabel.text = Common.LocalizedStringForKey("disasterSkillName");

                if (this.eduData.userData.userLevel < _uiData.disasterData.skillConfig.unlockLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                    node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.skillConfig.unlockLevel);
                }
                else if (_uiData.disasterData.isSkillMaxLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "maxLevel";
                }
                else if (_uiData.disasterData.count == 0)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                    node.lockLabel.text = Common.LocalizedStringForKey("need unlock");
                }
                else if (eduData.getFreeUpgradeUIMoreOtherData(_uiData.disasterData.id).isEffectStatus(2))
                {
                    touchable = true;
                    double cost = _uiData.disasterData.skillData.cost;
                    node.priceLabel.text = ObjectConvert.toMPString(cost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                }
                else {
                    double cost = _uiData.disasterData.skillData.cost;
                    touchable = eduData.checkGoldEnough(cost);
                    node.priceLabel.text = ObjectConvert.toMPString(cost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
                }

                node.iconNode.url = "ui://EducationUI/EventSkillIcon";
            }
            else if (_uiData.type == MenuCellNodeType.DisasterOutput)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.outputData.level);
                // The output bonus fraction is scaled to a percent and truncated by the int cast.
                // For example, 0.255 becomes 25.5 and then 25, giving "+25%".
                string value = string.Format("+{0}%", (int)(_uiData.disasterData.output * 100));
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("Output:{0}"), value);
                node.nameLabel.text = Common.LocalizedStringForKey("disasterOutputName");

                if (this.eduData.userData.userLevel < _uiData.disasterData.outputConfig.unlockLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                    node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.outputConfig.unlockLevel);
                }
                else if (_uiData.disasterData.isOutputMaxLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "maxLevel";
                }
                else if (_uiData.disasterData.count == 0)
                {
                    touchable = false;
                    node.status.selectedPage = "lock";
                    node.lockLabel.text = Common.LocalizedStringForKey("need unlock");
                }
                else {
                    double cost = _uiData.disasterData.outputData.cost;
                    touchable = eduData.checkGoldEnough(cost);
                    node.priceLabel.text = ObjectConvert.toMPString(cost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
                }

                node.iconNode.url = "ui://EducationUI/EventSkillOutputIcon";
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSkillLvUp)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.skillLvUpData.level);
                // Shows the current and next effect with two decimals; for example, 1.2 and 1.5
                // give "1.20->1.50".
                string value = string.Format("{0}->{1}", _uiData.disasterData.skillLvUp.ToString("0.00"), _uiData.disasterData.skillLvUpData.nextEffect.ToString("0.00"));
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("SkillDuration:{0}"), value);
                node.nameLabel.text = Common.LocalizedStringForKey("disasterSkillLvUpName");

                // Skill advancement uses its own pages ("lockAdvanced", "advanceMaxLevel",
                // "advanced", "notenoughByAdvanced") and is paid in skill-level-up pieces, not
                // gold.
                if (this.eduData.userData.userLevel < _uiData.disasterData.skillLvUpConfig.unlockLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "lockAdvanced";
                    node.lockLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.disasterData.skillLvUpConfig.unlockLevel);
                }
                else if (_uiData.disasterData.isSkillLvUpMaxLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "advanceMaxLevel";
                }
                else if (_uiData.disasterData.count == 0)
                {
                    touchable = false;
                    node.status.selectedPage = "lockAdvanced";
                    node.lockLabel.text = Common.LocalizedStringForKey("need unlock");
                }
                else {
                    double cost = _uiData.disasterData.skillLvUpData.cost;
                    touchable = eduData.checkDisasterSkillLvUpPieceEnough(cost);
                    // Shows the piece cost next to the pieces owned; a cost of 5 with 12 owned
                    // reads "5/12" after toMPString formatting.
                    node.advancedLabel.text = string.Format("{0}/{1}", ObjectConvert.toMPString(cost), ObjectConvert.toMPString(eduData.getTotalDisasterSkillLvUpPiece));

                    if (touchable)
                    {
                        node.status.selectedPage = "advanced";
                    }
                    else {
                        node.status.selectedPage = "notenoughByAdvanced";
                    }
                }

                string url = string.Format("ui://EducationUI/EventCountIcon{0}", _uiData.disasterData.id);
                node.iconNode.url = url;
            }
            else if (_uiData.type == MenuCellNodeType.DisasterAd)
            {
                // The countdown text and page follow the same rule as in OnUpdate, so a redraw and
                // a tick show the same state.
                node.adLabel.text = _uiData.disasterData.ad.multipleData.isExpired ? Common.LocalizedStringForKey("FREE") : DateTimeFormatter.ClockMinute.GetFormatString((int)_uiData.disasterData.ad.multipleData.remainTime);

                node.status.selectedPage = "adUpgrade";

                if (!_uiData.disasterData.ad.multipleData.isExpired)
                {
                    node.status.selectedPage = "adUpgradeing";
                }

                // The ad boost can only be tapped while at least one unit of this disaster is
                // owned.
                touchable = _uiData.disasterData.count > 0;
                node.nameLabel.text = string.Format(Common.LocalizedStringForKey("DisasterAll"), Common.LocalizedStringForKey(_uiData.disasterData.objectConfig.Title));

                // Only the Duration and Touch ad types set the level label, description and icon.
                // Any other type leaves those fields as they were last drawn.
                if (_uiData.disasterData.ad.type == AdType.Duration)
                {
                    node.levelLabel.text = Common.LocalizedStringForKey("DisasterAdSpeedupName");
                    node.descLabel.text = Common.LocalizedStringForKey("DisasterAdDesc") + DateTimeFormatter.Default.GetFormatString((int)_uiData.disasterData.ad.duration);
                    node.iconNode.url = "ui://EducationUI/AdSpeedUpIcon";
                }
                else if (_uiData.disasterData.ad.type == AdType.Touch)
                {
                    node.levelLabel.text = Common.LocalizedStringForKey("DisasterAdSkillName");
                    node.descLabel.text = Common.LocalizedStringForKey("DisasterAdDesc") + DateTimeFormatter.Default.GetFormatString((int)_uiData.disasterData.ad.duration);
                    node.iconNode.url = "ui://EducationUI/AdAutoSkillIcon";
                }
            }
        }

        /// <summary>
        /// Handler for eduData.updateEarnDisasterAction. It redraws only the DisasterAd fields
        /// directly instead of going through reloadView, so the other branches are not
        /// re-evaluated.
        /// </summary>
        void updateDisasterAction()
        {
            if (_uiData.type == MenuCellNodeType.DisasterAd)
            {
                node.adLabel.text = _uiData.disasterData.ad.multipleData.isExpired ? Common.LocalizedStringForKey("FREE") : DateTimeFormatter.ClockMinute.GetFormatString((int)_uiData.disasterData.ad.multipleData.remainTime);

                node.status.selectedPage = "adUpgrade";

                if (!_uiData.disasterData.ad.multipleData.isExpired)
                {
                    node.status.selectedPage = "adUpgradeing";
                }

                touchable = _uiData.disasterData.count > 0;
                node.nameLabel.text = string.Format(Common.LocalizedStringForKey("DisasterAll"), Common.LocalizedStringForKey(_uiData.disasterData.objectConfig.Title));

                if (_uiData.disasterData.ad.type == AdType.Duration)
                {
                    node.levelLabel.text = Common.LocalizedStringForKey("DisasterAdSpeedupName");
                    node.descLabel.text = Common.LocalizedStringForKey("DisasterAdDesc") + DateTimeFormatter.Default.GetFormatString((int)_uiData.disasterData.ad.duration);
                    node.iconNode.url = "ui://EducationUI/AdSpeedUpIcon";
                }
                else if (_uiData.disasterData.ad.type == AdType.Touch)
                {
                    node.levelLabel.text = Common.LocalizedStringForKey("DisasterAdSkillName");
                    node.descLabel.text = Common.LocalizedStringForKey("DisasterAdDesc") + DateTimeFormatter.Default.GetFormatString((int)_uiData.disasterData.ad.duration);
                    node.iconNode.url = "ui://EducationUI/AdAutoSkillIcon";
                }
            }
        }

        /// <summary>
        /// Performs the tapped disaster upgrade. Speed and skill first check for a pending free
        /// upgrade and open the free-upgrade window instead of charging; the ad entry always opens
        /// that window.
        /// </summary>
        void buttonEventByDisaster()
        {
            if (_uiData.type == MenuCellNodeType.DisasterCount)
            {
                // The output addition is captured before the count upgrade so that the gain can be
                // expressed as a ratio afterwards.
                float oldAddition = eduData.disasterOutputAddition;

                // Gold is charged only when the unit is not granted by user level; a level-granted
                // unit is added without any cost.
                if (!_uiData.disasterData.countData.canCostByUserLevel)
                {
                    double cost = _uiData.disasterData.countData.cost;
                    eduData.costGold(cost);
                    TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "购买灾难个数", cost, eduData.getRealGold);
                }

                // Tracking runs after the upgrade, so countData.level here is the level after the
                // new unit is added.
                eduData.upgradeDisasterCount(_uiData.disasterData, 1);
                GameSDK.ChannelManager.Instance.TrackingDisasterCountUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.disasterData.countData.level, EducationNode.Instance.mainData.currentEventData.id, _uiData.disasterData.id);
                reloadView();
                TapticEngine.TriggerWarning();
                TTrackerSDKManager.Instance.LogGetItem(eduData.userData.userLevel, "disaster", node.nameLabel.text, "buy", 1);

                // Ratio of new to old addition for the "get new" popup; going from 2.0 to 3.0
                // stores 1.5. If oldAddition is 0, the float division gives Infinity or NaN
                // instead of throwing.
                EducationNode.Instance.disasterOutputAddition = eduData.disasterOutputAddition / oldAddition;
                EducationNode.Instance.getNewMenuNode = this;
                EducationNode.Instance.getNewDisasterData = _uiData.disasterData;
                SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.DisasterGetNew);

                // The second argument of TriggerPopupOption is true only while guide step 9 is
                // active.
                if (DataHandler<GuideDataHandler>.Instance.IsGuide9)
                {
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, true);
                }
                else
                {
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSpeed)
            {
                // Status 3 matches the check in reloadViewByDisaster. The entry is handed to
                // mainData.freeUpgradeMenuUIData so that the free-upgrade window knows what to
                // upgrade.
                if (eduData.getFreeUpgradeUIMoreOtherData(_uiData.disasterData.id).isEffectStatus(3))
                {
                    EducationNode.Instance.mainData.freeUpgradeMenuUIData = _uiData;
                    SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FreeUgradeWindow);
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
                }
                else
                {
                    upgradeDisasterSpeed();
                    TapticEngine.TriggerWarning();
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSkill)
            {
                if (eduData.getFreeUpgradeUIMoreOtherData(_uiData.disasterData.id).isEffectStatus(2))
                {
                    EducationNode.Instance.mainData.freeUpgradeMenuUIData = _uiData;
                    SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FreeUgradeWindow);
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
                }
                else
                {
                    upgradeDisasterSkill();
                    TapticEngine.TriggerWarning();
                }
            }
            else if (_uiData.type == MenuCellNodeType.DisasterOutput)
            {
                // Output is tracked before upgradeDisasterOutput runs, so outputData.level is read
                // before the upgrade. Speed and skill are tracked inside their upgrade methods,
                // after the upgrade.
                GameSDK.ChannelManager.Instance.TrackingDisasterOutputUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.disasterData.outputData.level, EducationNode.Instance.mainData.currentEventData.id, _uiData.disasterData.id);
                upgradeDisasterOutput();
                TapticEngine.TriggerWarning();
            }
            else if (_uiData.type == MenuCellNodeType.DisasterSkillLvUp)
            {
                GameSDK.ChannelManager.Instance.TrackingDisasterSkillLvUpUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.disasterData.skillLvUpData.level, EducationNode.Instance.mainData.currentEventData.id, _uiData.disasterData.id);
                upgradeDisasterSkillLvUp();
                TapticEngine.TriggerWarning();
            }
            else if (_uiData.type == MenuCellNodeType.DisasterAd)
            {
                // The ad entry never upgrades directly; it always goes through the free-upgrade
                // window with this entry as its target.
                EducationNode.Instance.mainData.freeUpgradeMenuUIData = _uiData;
                SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FreeUgradeWindow);
                SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
            }
        }

        /// <summary>
        /// Charges gold and records the free-upgrade counter, unless isNeedCost is false, then
        /// upgrades speed by one level, tracks it and redraws.
        /// </summary>
        void upgradeDisasterSpeed(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				// The cost is read before eduData.upgradeDisasterSpeed, so the charge uses
				// speedData as it was before the upgrade.
				double cost = _uiData.disasterData.speedData.cost;
				eduData.costGold(cost);
				// getRealGold is read after costGold, so the log receives the balance remaining
				// after the purchase.
				TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "升级灾难速度", cost, eduData.getRealGold);

				// Status 3 is passed here and tested in the view and tap paths for disaster speed;
				// these three uses must stay in step.
				eduData.getFreeUpgradeUIMoreOtherData(_uiData.disasterData.id).setLevelUpCount(3);
			}

            eduData.upgradeDisasterSpeed(_uiData.disasterData, 1);
            GameSDK.ChannelManager.Instance.TrackingDisasterSpeedUpUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.disasterData.speedData.level, EducationNode.Instance.mainData.currentEventData.id, _uiData.disasterData.id);
            reloadView();
        }

        /// <summary>
        /// Same sequence as upgradeDisasterSpeed, with skillData, status 2 and the skill tracking
        /// call.
        /// </summary>
        void upgradeDisasterSkill(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				double cost = _uiData.disasterData.skillData.cost;
				eduData.costGold(cost);
				TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "升级灾难技能", cost, eduData.getRealGold);
                eduData.getFreeUpgradeUIMoreOtherData(_uiData.disasterData.id).setLevelUpCount(2);
			}

			eduData.upgradeDisasterSkill(_uiData.disasterData, 1);
            GameSDK.ChannelManager.Instance.TrackingDisasterSkillUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.disasterData.skillData.level, EducationNode.Instance.mainData.currentEventData.id, _uiData.disasterData.id);
            reloadView();
        }

        /// <summary>
        /// Charges gold unless isNeedCost is false, then upgrades output by one level and redraws.
        /// Unlike speed and skill, it does not touch the free-upgrade counter.
        /// </summary>
        void upgradeDisasterOutput(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				double cost = _uiData.disasterData.outputData.cost;
				eduData.costGold(cost);
				TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "升级灾难金币加成", cost, eduData.getRealGold);
			}

			eduData.upgradeDisasterOutput(_uiData.disasterData, 1);
            reloadView();
        }

        /// <summary>
        /// Spends skill-level-up pieces instead of gold and raises the advancement level by one. No
        /// coin log or free-upgrade counter is involved.
        /// </summary>
        void upgradeDisasterSkillLvUp(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				double cost = _uiData.disasterData.skillLvUpData.cost;
				eduData.costDisasterSkillLvUpPiece(cost);
			}

			eduData.upgradeDisasterSkillLvUp(_uiData.disasterData, 1);
            reloadView();
        }
        #endregion

        #region Human

        /// <summary>
        /// Human entries that are not at their max level listen to ad results and resource changes,
        /// so their price state refreshes after a reward or a gold change. Entries at max level
        /// subscribe to nothing.
        /// </summary>
        public void reloadHumanData(MenuUIData menuUIData, EducationData educationData)
        {
            bool isNeed = false;

            if (_uiData.type == MenuCellNodeType.HumanExtraCount)
            {
                if (!_uiData.humanData.isExtraCountMaxLevel)
                {
                    isNeed = true;
                }
            }
            else if (_uiData.type == MenuCellNodeType.HumanSpeed)
            {
                if (!_uiData.humanData.isSpeedMaxLevel)
                {
                    isNeed = true;
                }
            }
            else if (_uiData.type == MenuCellNodeType.HumanOutput)
            {
                if (!_uiData.humanData.isOutputMaxLevel)
                {
                    isNeed = true;
                }
            }

            if (isNeed)
            {
                SingletonData<AdsManager>.Instance.requestAdResultEvent += requestRewardAdResult;
                eduData.changeResourceEvent += changeResourceEvent;
            }

            reloadView();
        }

        /// <summary>
        /// Draws a human upgrade entry. The extra-count, speed and output types each show a level,
        /// a price or max state, an icon and a description derived from humanData.
        /// </summary>
        void reloadViewByHuman()
        {
            if (_uiData.type == MenuCellNodeType.HumanExtraCount)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.humanData.extraCountLevel);

                if (_uiData.humanData.isExtraCountMaxLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "maxLevel";
                }
                else
                {
                    // This gold-based result is replaced by the if/else just below, which decides
                    // the final touchable state and page.
                    touchable = eduData.checkGoldEnough(_uiData.humanData.extraCountCost);
                    node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.extraCountCost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
					// A pending free upgrade (status 3 on the global data with id 0) makes the
					// entry tappable regardless of gold; otherwise affordability decides.
					if (eduData.getFreeUpgradeUIMoreOtherData(0).isEffectStatus(3))
					{
						touchable = true;
						node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.extraCountCost);
						if (touchable)
						{
							node.status.selectedPage = "unlock";
						}
					}
					else
					{
						touchable = eduData.checkGoldEnough(_uiData.humanData.extraCountCost);
						node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.extraCountCost);

						if (touchable)
						{
							node.status.selectedPage = "unlock";
						}
						else
						{
							node.status.selectedPage = "notenough";
						}
					}
                }

                node.iconNode.url = "ui://EducationUI/HumanTouchIcon";
                // The extra-count fraction is scaled to a percent for the description; for
                // example, 0.3 becomes 30.
                double more = _uiData.humanData.extraCount * 100;
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("humanExtraCountDesc"), more);
                node.nameLabel.text = Common.LocalizedStringForKey("humanExtraCountName");
            }
            else if (_uiData.type == MenuCellNodeType.HumanSpeed)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.humanData.speedLevel);

                // The order is max level, then the free upgrade (status 1), then gold. An entry at
                // max level is never shown as free.
                if (_uiData.humanData.isSpeedMaxLevel)
                {
                    touchable = false;
                    node.status.selectedPage = "maxLevel";
                }
                else if (eduData.getFreeUpgradeUIMoreOtherData(0).isEffectStatus(1))
                {
                    touchable = true;
                    node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.speedCost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                }
                else {
                    touchable = eduData.checkGoldEnough(_uiData.humanData.speedCost);
                    node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.speedCost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
                }

                node.iconNode.url = "ui://EducationUI/HumanSpeedIcon";
                // Speed is divided by the global speed multiplier before display; a speed of 3.0
                // with multipleSpeed 2 shows "1.50".
                double currentSpeed = _uiData.humanData.speed / EducationNode.Instance.mainData.multipleSpeed;
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("sheepSpeedDesc"), currentSpeed.ToString("#0.00"));
                node.nameLabel.text = Common.LocalizedStringForKey("sheepSpeedName");
            }
            else if (_uiData.type == MenuCellNodeType.HumanOutput)
            {
                node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv:{0}"), _uiData.humanData.outputLevel);

                if (_uiData.humanData.isOutputMaxLevel)
                {
                    touchable = false;
                    // At max level, the level label is replaced by the localized "MAX" text
                    // instead of the level number.
                    node.levelLabel.text = Common.LocalizedStringForKey("MAX");
                    node.status.selectedPage = "maxLevel";
                }
                else if (eduData.getFreeUpgradeUIMoreOtherData(0).isEffectStatus(2))
                {
                    touchable = true;
                    node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.outputCost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                }
                else {
                    touchable = eduData.checkGoldEnough(_uiData.humanData.outputCost);
                    node.priceLabel.text = ObjectConvert.toMPString(_uiData.humanData.outputCost);

                    if (touchable)
                    {
                        node.status.selectedPage = "unlock";
                    }
                    else {
                        node.status.selectedPage = "notenough";
                    }
                }

                node.iconNode.url = "ui://EducationUI/HumanOutputIcon";
                // Output is multiplied by the global output multiplier before display; 50 with
                // multipleOutput 2 shows toMPString(100).
                double currentowner = _uiData.humanData.output * EducationNode.Instance.mainData.multipleOutput;
                node.descLabel.text = string.Format(Common.LocalizedStringForKey("sheepOutPutDesc"), ObjectConvert.toMPString(currentowner));
                node.nameLabel.text = Common.LocalizedStringForKey("sheepOutPutName");
            }
        }

        /// <summary>
        /// Each human entry either opens the free-upgrade window, when its status matches the view
        /// check (3, 1 or 2), or upgrades immediately with gold and a haptic.
        /// </summary>
        void buttonEventByHuman()
        {
            if (_uiData.type == MenuCellNodeType.HumanExtraCount)
            {
                if (eduData.getFreeUpgradeUIMoreOtherData(0).isEffectStatus(3))
                {
                    EducationNode.Instance.mainData.freeUpgradeMenuUIData = _uiData;
                    SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FreeUgradeWindow);
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
                }
                else
                {
                    upgradeExtraCount();
                    TapticEngine.TriggerWarning();
                }
            }
            else if (_uiData.type == MenuCellNodeType.HumanSpeed)
            {
                if (eduData.getFreeUpgradeUIMoreOtherData(0).isEffectStatus(1))
                {
                    EducationNode.Instance.mainData.freeUpgradeMenuUIData = _uiData;
                    SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FreeUgradeWindow);
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
                }
                else
                {
                    upgradeSpeedup();
                    TapticEngine.TriggerWarning();
                }
            }
            else if (_uiData.type == MenuCellNodeType.HumanOutput)
            {
                if (eduData.getFreeUpgradeUIMoreOtherData(0).isEffectStatus(2))
                {
                    EducationNode.Instance.mainData.freeUpgradeMenuUIData = _uiData;
                    SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FreeUgradeWindow);
                    SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
                }
                else
                {
                    upgradeOutput();
                    TapticEngine.TriggerWarning();
                }
            }
        }

        /// <summary>
        /// Charges gold, sets the human free-upgrade counter with 1, upgrades speed, tracks the new
        /// speedLevel and redraws. Passing isNeedCost = false skips both the charge and the
        /// counter.
        /// </summary>
        void upgradeSpeedup(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				double cost = _uiData.humanData.speedCost;
				eduData.costGold(cost);
				TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "升级人口速度", cost, eduData.getRealGold);

				// The human entries use the free-upgrade data with id 0, while disaster entries
				// pass their own disaster id.
				eduData.getFreeUpgradeUIMoreOtherData(0).setLevelUpCount(1);
 			}

            // The upgrade runs before tracking, so speedLevel in the tracking call is the level
            // after the upgrade.
            eduData.upgradeHumanSpeed();
            GameSDK.ChannelManager.Instance.TrackingSpeedUpUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.humanData.speedLevel, EducationNode.Instance.mainData.currentEventData.id);
            reloadView();
        }

        void upgradeOutput(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				double cost = _uiData.humanData.outputCost;
				eduData.costGold(cost);
				TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "升级人口价值", cost, eduData.getRealGold);
                eduData.getFreeUpgradeUIMoreOtherData(0).setLevelUpCount(2);
			}

			eduData.upgradeHumanOutput();
            GameSDK.ChannelManager.Instance.TrackingOutputUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.humanData.outputLevel, EducationNode.Instance.mainData.currentEventData.id);
            reloadView();
        }

        /// <summary>
        /// Same sequence as upgradeSpeedup for the extra count, with status 3 for the counter.
        /// </summary>
        void upgradeExtraCount(bool isNeedCost = true)
        {
			if (isNeedCost)
			{
				double cost = _uiData.humanData.extraCountCost;
				eduData.costGold(cost);
				TTrackerSDKManager.Instance.LogCostCoins(eduData.userData.userLevel, "金币", "升级额外人口", cost, eduData.getRealGold);
				eduData.getFreeUpgradeUIMoreOtherData(0).setLevelUpCount(3);
			}
			eduData.upgradeHumanExtraCount();
            GameSDK.ChannelManager.Instance.TrackingExtraCountUpgradeEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, _uiData.humanData.extraCountLevel, EducationNode.Instance.mainData.currentEventData.id);
            reloadView();
        }
        #endregion

        /// <summary>
        /// Read-only access to the bound entry; it is null until reloadData runs and again after
        /// clearCacheData.
        /// </summary>
        public MenuUIData uiData { get { return _uiData; } }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
        }

        public override void Dispose()
        {
            // Removes any pending FairyGUI timer callback for reloadCellView before the data it
            // reads is cleared.
            Timers.inst.Remove(reloadCellView);
            clearCacheData();
            base.Dispose();
        }

        /// <summary>
        /// Unsubscribes every handler that the reload*Data methods may have added, then drops both
        /// references. Removing a handler that was never added has no effect for C# events, so this
        /// is correct for every type.
        /// </summary>
        void clearCacheData()
        {
            // The ad-result handler is removed without a null check because AdsManager is a
            // singleton, not per-binding data.
            SingletonData<AdsManager>.Instance.requestAdResultEvent -= requestRewardAdResult;

            if (eduData != null)
            {
                eduData.changeLevelEvent -= changeLevelEvent;
                eduData.eventStatusChange -= eventStatusEvent;
                eduData.changeResourceEvent -= changeResourceEvent;
                eduData.updateEarnDisasterAction -= updateDisasterAction;
                eduData = null;
            }

            _uiData = null;
        }

        /// <summary>
        /// Redraws after any rewarded-ad result; the scene, button, type and success arguments are
        /// not examined.
        /// </summary>
        void requestRewardAdResult(string adScene, string adClickButton, AdsType type, bool result)
        {
            reloadView();
        }


        /// <summary>
        /// Rebinds the cell. Old subscriptions are cleared before the new data is stored, so
        /// calling reloadData again on the same cell does not stack handlers.
        /// </summary>
        public void reloadData(MenuUIData menuUIData, EducationData educationData)
        {
            clearCacheData();
            _uiData = menuUIData;
            eduData = educationData;

            // Routes to the per-kind setup by type. A type not listed here gets no subscriptions
            // and is not drawn by this method.
            if (uiData.type == MenuCellNodeType.ChangeScene)
            {
                reloadChangeSceneData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.HumanExtraCount)
            {
                reloadHumanData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.HumanSpeed)
            {
                reloadHumanData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.HumanOutput)
            {
                reloadHumanData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.RemoveAd)
            {
                reloadRemoveAdData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.DisasterCount)
            {
                reloadDisasterData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.DisasterSpeed)
            {
                reloadDisasterData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.DisasterSkill)
            {
                reloadDisasterData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.DisasterOutput)
            {
                reloadDisasterData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.DisasterSkillLvUp)
            {
                reloadDisasterData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.DisasterAd)
            {
                reloadDisasterData(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.Switch)
            {
                reloadSwitch(uiData, educationData);
            }
            else if (uiData.type == MenuCellNodeType.AdTapHouse)
            {
                reloadAdTapHouseData(uiData, educationData);
            }
        }

        /// <summary>
        /// Remove-ads entries need no event subscription; they are drawn once from the shop config
        /// and IAP product.
        /// </summary>
        public void reloadRemoveAdData(MenuUIData menuUIData, EducationData educationData)
        {
            reloadView();
        }

        /// <summary>
        /// The switch entry is drawn from user defaults and is redrawn only by its own tap in
        /// buttonEvent.
        /// </summary>
        public void reloadSwitch(MenuUIData menuUIData, EducationData educationData)
        {
            reloadView();
        }

        #region LocalMethod
        void reloadView()
        {
            // Returns early only if a call arrives while the flag is still set, that is, between
            // the assignment below and the start of reloadCellView.
            if (_reloadDirty)
            {
                return;
            }

            _reloadDirty = true;
            reloadCellView();
        }

        /// <summary>
        /// The optional object parameter matches FairyGUI's TimerCallback signature, which
        /// Timers.inst.Remove requires.
        /// </summary>
        void reloadCellView(object param = null)
        {
            Timers.inst.Remove(reloadCellView);
            _reloadDirty = false;

            // All four reloadViewBy* methods are called on every redraw; each one tests the type
            // itself, so only the matching one writes to the node.
            reloadViewByChangeScene();
            reloadViewByHuman();
            reloadViewByDisaster();
            reloadViewByAdTapHouse();

            if (_uiData.type == MenuCellNodeType.RemoveAd)
            {
                node.status.selectedPage = "removeAd";
                node.iconNode.url = "ui://EducationUI/RemoveAdIcon";

                var product = SingletonData<GamePurchasing.IAPManager>.Instance.GetProduct(_uiData.shopProductConfig.ProductIdentifier);
                // Uses the store's localized price when the IAP product exists. Otherwise the
                // config price is formatted through the "$ {0}" key; a price of 2.99 gives "$
                // 2.99".
                node.removeAdPriceLabel.text = ObjectConvert.isNull(product) ? string.Format(Common.LocalizedStringForKey("$ {0}"), _uiData.shopProductConfig.Price) : product.metadata.localizedPriceString;
                node.descLabel.text = Common.LocalizedStringForKey(_uiData.shopProductConfig.Desc);
                node.nameLabel.text = Common.LocalizedStringForKey(_uiData.shopProductConfig.Title);
            }
            else if (_uiData.type == MenuCellNodeType.Switch)
            {
                node.status.selectedPage = "switch";
                node.descLabel.text = Common.LocalizedStringForKey("razor switch desc");
                node.nameLabel.text = Common.LocalizedStringForKey("razor switch");

                // The label reflects the saved switch value, which is false until the second tap
                // of the switch entry stores one.
                if (Common.BoolFromUserDefaults(SwitchKeyName))
                {
                    node.switchLabel.text = Common.LocalizedStringForKey("on");
                }
                else
                {
                    node.switchLabel.text = Common.LocalizedStringForKey("off");
                }
            }
        }
        #endregion

        /// <summary>
        /// Public tap handler. The scene handler runs for every type and filters inside; the switch
        /// has its own branch; all other types run the human, disaster and tap-house handlers, then
        /// the remove-ads purchase, then an interstitial ad attempt.
        /// </summary>
        public void buttonEvent()
        {
            buttonEventByChangeScene();

            if (_uiData.type == MenuCellNodeType.Switch)
            {
                // The first tap only records SwitchKeyFirst and leaves the switch unchanged. Only
                // later taps flip the value.
                if (!Common.BoolFromUserDefaults(SwitchKeyFirst))
                {
                    Common.SetBoolToUserDefaults(true, SwitchKeyFirst);
                }
                else
                {
                    // Flips the saved value and pushes it to EduParameter.CanShowBuoy and
                    // EducationNode; a stored false becomes true, and the label then reads "on".
                    bool infoValue = Common.BoolFromUserDefaults(SwitchKeyName);
                    EduParameter.CanShowBuoy = !infoValue;
                    Common.SetBoolToUserDefaults(!infoValue, SwitchKeyName);
                    EducationNode.Instance.updateBuoyShow(EduParameter.CanShowBuoy);
                    reloadView();
                }
            }
            else
            {
                buttonEventByHuman();
                buttonEventByDisaster();
                buttonEventByAdTapHouse();

                if (_uiData.type == MenuCellNodeType.RemoveAd)
                {
                    SingletonData<GamePurchasing.IAPManager>.Instance.PurchaseProduct(_uiData.shopProductConfig.ProductIdentifier);
                }

                // After any non-switch tap, EducationNode is asked to play an interstitial ad, but
                // only when an EducationNode instance exists.
                if (EducationNode.Instance != null)
                {
                    EducationNode.Instance.playInterstitialAd();
                }
            }

            // Posted after every tap, including the first switch tap, so that guide steps can
            // react to menu use.
            GuideDataHandler.PostNotification("MenuTouchNotification");
        }

        /// <summary>
        /// Resource id 1 redraws every cell type subscribed here; id 101 redraws only
        /// skill-advancement entries, and any other id is ignored.
        /// </summary>
        void changeResourceEvent(int id)
        {
            if (id == 1)
            {
                reloadView();
            }
            else if (id == 101)
            {
                if (_uiData.type == MenuCellNodeType.DisasterSkillLvUp)
                {
                    reloadView();
                }
            }
        }

        /// <summary>
        /// Only scene and disaster-count entries react to a level change. The new level is not
        /// read, because the redraw queries eduData again.
        /// </summary>
        void changeLevelEvent(int level)
        {
            if (_uiData.type == MenuCellNodeType.ChangeScene)
            {
                reloadView();
            }
            else if (_uiData.type == MenuCellNodeType.DisasterCount)
            {
                reloadView();
            }
        }

        /// <summary>
        /// Creates the component from the "EducationUI" package. The cast succeeds only if that
        /// package item is mapped to MenuCellNode; otherwise it throws an InvalidCastException.
        /// </summary>
        public static MenuCellNode CreateInstance()
        {
            return (MenuCellNode)UIPackage.CreateObject("EducationUI", "MenuCellNode");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The first child must be the MenuNode, because every drawing method writes through
            // node.
            node = (MenuNode)GetChildAt(0);
        }
    }
}
