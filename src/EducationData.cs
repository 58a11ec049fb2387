/*
 * Central game state for one play session. It connects the persisted data handlers (resources,
 * disasters, houses, humans, events, earn purchases, honors, tasks, trials, rank, sign) to the UI
 * through many events and timed multipliers. preload must run first: it picks the current event by
 * scene name and then starts each subsystem in an order where later steps read objects built by
 * earlier ones, and preloadOver then finishes timer setup and unlock checks. Each frame, update
 * ticks the shared list of ResourceMultipleData timers, rebuilds the output and speed multipliers,
 * and advances tasks, disasters and tracking, while lateUpdate saves every module marked dirty
 * through addCacheData during that frame. Timer expiry callbacks write back persisted expire times
 * and set named entries on MultiplyObjectByFloat objects, and stop clears events, unsubscribes and
 * releases per-session data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements ITrialGroupListener so the trial group can pull the user level, disaster lists, gold
/// totals and open house count from this object; startTrial attaches this object as the listener
/// and stopTrial detaches it.
/// </summary>
public class EducationData : ITrialGroupListener
{
	/// <summary>
	/// Assigned from outside; refreshFacebookMultiply and updateLevelByAuto call into it, and stop
	/// sets it back to null.
	/// </summary>
	public EducationUI.EducationNode mainNode;

	/// <summary>
	/// Acts as a set of module names waiting to be saved at the next lateUpdate; the value is
	/// always 1, so marking a module several times in one frame still leads to a single
	/// SaveCacheData call.
	/// </summary>
	Dictionary<string, int> _saveCacheCounts;

	#region Events
	/// <summary>
	/// Outward notifications for the UI; stop sets most of them back to null, dropping their
	/// subscribers at once.
	/// </summary>
	public event OnChangeResource changeResourceEvent;
	public event OnChangeUserData changeUserDataEvent;
	public event OnChangeLevel changeLevelEvent;
	public event OnExpireChange expireChangeEvent;
	public event OnExpireOver expireOverEvent;
	public event OnUpgradeDisaster upgradeDisasterCountEvent;
	public event OnUpgradeDisaster upgradeDisasterSpeedEvent;
	public event OnUpgradeDisaster upgradeDisasterSkillEvent;
	public event OnUpgradeDisaster upgradeDisasterOutputEvent;
	public event OnUpgradeDisaster upgradeDisasterSkillLvUpEvent;
	public event OnUpgradeDisaster updateDisasterAdEvent;
	public event OnUpgradeDisaster updateDisasterBuffEvent;
	public event OnUpgradeHumanSpeed upgradeHumanSpeedEvent;
	public event OnExpChange expChangeEvent;
	public event OnPrepareAppearAdProp prepareAppearAdProp;
	public event OnDisappearAdProp disappearAdProp;
	public event OnMultipleOutput multipleOutputEvent;
	public event OnTriggerSpaceSkill triggerSpaceSkillEvent;
	public event OnStopSpaceSkill stopSpaceSkillEvent;
	public event OnEventTaskAction completeEventTaskEvent;
	public event OnEventTaskAction startEventTaskEvent;
	public event OnEventTaskAction stopEventTaskEvent;
	public event OnHouseAction unlockingHouseEvent;
	public event OnHouseAction unlockHouseEvent;
	public event OnCustomAction unlockAdTapHouseAction;
	public event OnCustomAction unlockAdDisasterAction;
	public event OnCustomAction unlockSignTaskAction;
	public event OnCustomAction unlockEarnAction;
	public event OnCustomAction unlockLeftBtnAction;
	public event OnCustomAction unlockRightBtnAction;
	public event OnCustomAction updateEarnMultiplyAction;
	public event OnCustomAction updateEarnHumanExplosionAction;
	public event OnCustomAction updateEarnDisasterAction;
	public event OnCustomAction updateEarnSpaceSkillAction;
	public event OnEventStatusChange eventStatusChange;
	public event OnModifiedUserName modifiedUserName;
	#endregion

	#region Lifecycle
	public void preload()
	{
		// Created before preloadEvent because that call can already reach unlockingEventById,
		// which queues an event save through addCacheData.
		_saveCacheCounts = new Dictionary<string, int>();

		// Focus changes drive offline bookkeeping and the early save flush; both handlers are
		// removed again in stop.
		Global.Instance.OnFocus += OnApplicationFocus;
		Global.Instance.OnPause += OnApplicationPause;

		// preloadEvent comes first because many later steps read currentEventData.
		// startResourceMultiple must come before startResource, startEvent, startDisaster and
		// startAdTapHouse, which add their timers to resourceMultipleDatas. startResource must
		// come before startEvent and startEarn, which set entries on outputMultipleObject.
		preloadEvent();
		startResourceMultiple();
		startUser();
		startResource();
		startEvent();
		startFaceBook();
		startHuman();
		startDisaster();
		startHouse();
		startFreeUpgrade();
		startResourceOver();
		startAdProp();
		startOffline();
		startAdTapHouse();
		startEarn();
		startTask();
		startSign();
		startRank();
		startTrial();
		startHonor();
		startPauseTimeData();

		// Runs after startResource and startEarn, because it reads earnData add times and writes
		// limits onto the adProp timers and disaster ad data those steps set up.
		reloadAllMultiple();

		// The five space skill name keys are looked up ahead of use; the returned strings are not
		// kept here.
		Common.LocalizedStringForKey("spaceSkillName1", true);
		Common.LocalizedStringForKey("spaceSkillName2", true);
		Common.LocalizedStringForKey("spaceSkillName3", true);
		Common.LocalizedStringForKey("spaceSkillName4", true);
		Common.LocalizedStringForKey("spaceSkillName5", true);

		SingletonData<AdsManager>.Instance.playAdEndResultEvent += playAdEndResultEvent;

		// UnlockSystem notifications carry the module name in Source and an UnlockSystemData in
		// UserInfo; both are passed on to unlockSystem.
		GameLib.NotificationCenter.NotificationCenter.Default.Register("UnlockSystem", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			unlockSystem(ObjectConvert.toString(msg.Source, null), msg.UserInfo as UnlockSystemData);
		});
	}

	/// <summary>
	/// Recomputes every time limit that depends on earn purchases: the disaster ad timers, the
	/// human explosion timer and the space skill timer.
	/// </summary>
	void reloadAllMultiple()
	{
		updateMultipleDatasLimitTime();
		updateHumanExplosionMultipleData();
		updateSpaceSkillMultipData();
	}

	/// <summary>
	/// Finishes the start phase: each registered timer gets preloadOver, then unlock checks run
	/// against the current user level and the completed trial count.
	/// </summary>
	public void preloadOver(bool firstLogin)
	{
		preloadResourceMultipleOver();

		DataHandler<UnlockSystemDataHandler>.Instance.checkUnlockSystemByLevel(userData.userLevel);
		DataHandler<UnlockSystemDataHandler>.Instance.checkUnlockSystemByTrialCount(trialGroup.completeCount);
	}

	/// <summary>
	/// The order within a frame matters. Timers tick first, so any expiry callback updates the
	/// multiplier entries before updateResource rebuilds multipleOutput and multipleSpeed in the
	/// same frame. Tracking runs last.
	/// </summary>
	public void update(float dt)
	{
		updateResourceMultiple(dt);
		updateResource(dt);
		updateHuman(dt);
		updateAdProp(dt);
		updateEvent(dt);
		updateDisaster(dt);
		updateTTracker(dt);
	}

	/// <summary>
	/// Flushing in lateUpdate batches every save requested during the frame's update into one
	/// SaveCacheData call per module.
	/// </summary>
	public void lateUpdate(float dt)
	{
		lateUpdateCacheData(dt);
	}

	/// <summary>
	/// Outward events are cleared before the subsystems shut down. Handlers this object attached to
	/// other objects are then removed one by one, ending with the notification registration.
	/// </summary>
	public void stop()
	{
		unlockEarnAction = null;
		updateEarnMultiplyAction = null;
		updateEarnHumanExplosionAction = null;
		updateEarnDisasterAction = null;
		unlockSignTaskAction = null;
		unlockAdDisasterAction = null;
		unlockAdTapHouseAction = null;
		upgradeHumanSpeedEvent = null;
		upgradeDisasterCountEvent = null;
		upgradeDisasterSpeedEvent = null;
		upgradeDisasterSkillEvent = null;
		upgradeDisasterOutputEvent = null;
		upgradeDisasterSkillLvUpEvent = null;
		updateDisasterAdEvent = null;
		changeResourceEvent = null;
		changeUserDataEvent = null;
		changeLevelEvent = null;
		expireChangeEvent = null;
		expireOverEvent = null;
		expChangeEvent = null;
		prepareAppearAdProp = null;
		disappearAdProp = null;
		multipleOutputEvent = null;
		triggerSpaceSkillEvent = null;
		stopSpaceSkillEvent = null;
		completeEventTaskEvent = null;
		startEventTaskEvent = null;
		stopEventTaskEvent = null;
		unlockingHouseEvent = null;
		unlockHouseEvent = null;
		eventStatusChange = null;
		modifiedUserName = null;

		SingletonData<AdsManager>.Instance.playAdEndResultEvent -= playAdEndResultEvent;

		mainNode = null;

		stopHonor();
		stopTrial();
		stopRank();
		stopSign();
		stopTask();
		stopEarn();
		stopHouse();
		stopDisaster();
		stopHuman();
		stopFaceBook();
		stopUser();
		stopFreeUpgrade();
		stopAdProp();
		stopEvent();
		stopAdTapHouse();
		stopResourceMultiple();
		stopPauseTimeData();

		Global.Instance.OnFocus -= OnApplicationFocus;
		Global.Instance.OnPause -= OnApplicationPause;

		// Undoes the UnlockSystem registration made in preload.
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("UnlockSystem", this, null);
	}

	/// <summary>
	/// Losing focus marks the time the player left the area and flushes pending saves at once
	/// instead of waiting for the next lateUpdate. Gaining focus checks for an offline reward and
	/// opens it. The timers are refreshed in both cases.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		UnityEngine.Debug.Log("OnApplicationFocus:" + focusStatus);

		// Every registered timer is told about the focus change first, before the popup check or
		// the save flush below.
		refreshResourceMultipleExpireTime(focusStatus);

		if (focusStatus)
		{
			checkPopup();
			SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
		}
		else
		{
			DataHandler<EventDataHandler>.Instance.updateLastOfflineTime(currentEventData);
			lateUpdateCacheData(0);
		}

		if (!focusStatus && SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
		{
			SingletonData<NotificationManager>.Instance.ScheduleLogin();
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		UnityEngine.Debug.Log("OnApplicationPause:" + pauseStatus);
	}

	/// <summary>
	/// The result flag is ignored, so timers paused through pauseMultipTime are restored after
	/// every ad end.
	/// </summary>
	void playAdEndResultEvent(bool result)
	{
		pauseMultipTime(false);
	}

	void lateUpdateCacheData(float dt)
	{
		if (_saveCacheCounts.Count == 0)
		{
			return;
		}

		// Each queued name is looked up in ModuleManager.moduleDatas. The set is cleared only
		// after all of them have been saved.
		foreach (var kv in _saveCacheCounts)
		{
			ConfigHandler<ModuleManager>.Instance.moduleDatas[kv.Key].SaveCacheData();
		}

		_saveCacheCounts.Clear();
	}

	/// <summary>
	/// Marks a module as dirty. The actual write happens in lateUpdateCacheData, or at once when
	/// focus is lost.
	/// </summary>
	void addCacheData(string module)
	{
		_saveCacheCounts[module] = 1;
	}

	/// <summary>
	/// Saves every module known to ModuleManager, not just the queued ones, and then empties the
	/// queue because it is now covered.
	/// </summary>
	void saveCacheData()
	{
		foreach (var kv in ConfigHandler<ModuleManager>.Instance.moduleDatas)
		{
			kv.Value.SaveCacheData();
		}

		_saveCacheCounts.Clear();
	}

	/// <summary>
	/// Dispatches an unlock notification by module name. The two ad button modules only raise their
	/// events; the other five also store data.IsUnlocked in the matching flag before raising. Any
	/// other module name is ignored.
	/// </summary>
	void unlockSystem(string module, UnlockSystemData data)
	{
		if (module == "adLeftBtn")
		{
			if (unlockLeftBtnAction != null)
				unlockLeftBtnAction();
		}
		else if (module == "adRightBtn")
		{
			if (unlockRightBtnAction != null)
				unlockRightBtnAction();
		}
		else if (module == "adTapHouse")
		{
			unlockAdTapHouse = data.IsUnlocked;
			if (unlockAdTapHouseAction != null)
				unlockAdTapHouseAction();
		}
		else if (module == "adDisaster")
		{
			unlockAdDisaster = data.IsUnlocked;
			if (unlockAdDisasterAction != null)
				unlockAdDisasterAction();
		}
		else if (module == "signTask")
		{
			unlockSignTask = data.IsUnlocked;
			if (unlockSignTaskAction != null)
				unlockSignTaskAction();
		}
		else if (module == "earn")
		{
			unlockEarn = data.IsUnlocked;
			if (unlockEarnAction != null)
				unlockEarnAction();
		}
		else if (module == "rank")
		{
			unlockRank = data.IsUnlocked;
			if (unlockRankAction != null)
				unlockRankAction();
		}
	}

	/// <summary>
	/// Lets other code raise modifiedUserName after the user name has changed.
	/// </summary>
	public void laterUpdateUserName()
	{
		if (modifiedUserName != null)
			modifiedUserName();
	}

	/// <summary>
	/// Only the offline reward check runs here. It consumes currentEventData.offlineDuration, so
	/// calling it again before the next offline period does nothing.
	/// </summary>
	public void checkPopup()
	{
		checkPopupOffline();
	}
	#endregion

	#region AdFreeUpgrade
	/// <summary>
	/// UI data for each free upgrade id, built once in startFreeUpgrade.
	/// </summary>
	public Dictionary<int, AdFreeUpgradeUIData> freeUpgradeUIDatas;
	public Dictionary<int, AdFreeUpgradeOtherUIData> freeUpgradeUIMoreOtherDatas;
	public EducationUI.MenuUIData freeUpgradeMenuUIData;

	/// <summary>
	/// Each config entry gets its own UI data object started against this object. An id that
	/// appears twice replaces the earlier entry. The second loop keys by the value's id, not by the
	/// dictionary key.
	/// </summary>
	void startFreeUpgrade()
	{
		this.freeUpgradeUIDatas = new Dictionary<int, AdFreeUpgradeUIData>();

		AdFreeUpgradeUIData adFreeUpgradeUIData;
		foreach (var upgradeData in DataHandler<AdFreeUpgradeDataHandler>.Instance.list) {
			adFreeUpgradeUIData = new AdFreeUpgradeUIData();
			adFreeUpgradeUIData.start(upgradeData, this);
			freeUpgradeUIDatas[upgradeData.id] = adFreeUpgradeUIData;
		}
			
		this.freeUpgradeUIMoreOtherDatas = new Dictionary<int, AdFreeUpgradeOtherUIData>();

		AdFreeUpgradeOtherUIData adFreeUpgradeOtherUIData;
		foreach (var upgradeData in DataHandler<AdFreeUpgradeDataHandler>.Instance.moreOtherList) {
			adFreeUpgradeOtherUIData = new AdFreeUpgradeOtherUIData();
			adFreeUpgradeOtherUIData.start(upgradeData.Value, this);
			freeUpgradeUIMoreOtherDatas[upgradeData.Value.id] = adFreeUpgradeOtherUIData;
		}

	}

	/// <summary>
	/// Returns the UI data for the id, giving null to objectValue as the fallback for ids that
	/// startFreeUpgrade did not build.
	/// </summary>
	public AdFreeUpgradeUIData getFreeUpgradeUIData(int id)
	{
		return this.freeUpgradeUIDatas.objectValue(id, null);
	}

	public AdFreeUpgradeOtherUIData getFreeUpgradeUIMoreOtherData(int id)
	{
		return this.freeUpgradeUIMoreOtherDatas.objectValue(id, null);
	}

	void stopFreeUpgrade()
	{
		
	}

	/// <summary>
	/// Queues the adFreeUpgrade module for the next lateUpdate save.
	/// </summary>
	public void saveAdFreeUpgrade()
	{
		this.addCacheData("adFreeUpgrade");
	}
	#endregion

	#region AdProp
	//********** 查看广告获得额外奖励 **********
	// 通过广告获得道具的基本属性
	public AdPropConfig outputConfig
	{
		// The three ad prop configs are read straight from AdPropDataHandler on every access.
		// updateHumanExplosionMultipleData and updateSpaceSkillMultipData write addTime onto these
		// same config objects.
		get { return DataHandler<AdPropDataHandler>.Instance.adPropConfig.outputConfig; }
	}

	public AdPropConfig spaceSkillConfig
	{
		get { return DataHandler<AdPropDataHandler>.Instance.adPropConfig.spaceSkillConfig; }
	}

	// 人口爆发基本属性
	public AdPropConfig humanExplosionConfig
	{
		get { return DataHandler<AdPropDataHandler>.Instance.adPropConfig.humanExplosionConfig; }
	}

	List<AdPropUIData> _adPropUIDatas = new List<AdPropUIData>();

	//************************************
	void startAdProp()
	{
		// Resets the ad prop UI list at start; stopAdProp and updateAdProp walk the same list.
		_adPropUIDatas.Clear();
	}

	void stopAdProp()
	{
		foreach (AdPropUIData data in _adPropUIDatas)
		{
			data.prepareAppearAdProp -= prepareAppearAdPropEvent;
			data.disappearAdPropEvent -= disappearAdPropEvent;

		}
	}
	/// <summary>
	/// Passes the frame time on to every ad prop UI entry.
	/// </summary>
	void updateAdProp(float dt)
	{
		foreach (AdPropUIData data in _adPropUIDatas)
		{
			data.updateAdProp(dt);
		}
	}

	/// <summary>
	/// Relays an AdPropUIData's own notification to the prepareAppearAdProp subscribers of this
	/// object; the disappear relay below works the same way.
	/// </summary>
	void prepareAppearAdPropEvent(AdPropConfig config)
	{
		prepareAppearAdProp (config);
	}

	void disappearAdPropEvent(AdPropConfig config)
	{
		disappearAdProp (config);
	}

	#region Multiple AdProp

	/// <summary>
	/// 新增道具时间
	/// </summary>
	public void outputAddRemainTime(AdPropUseType type = AdPropUseType.Ad)
	{
		addRemainTime(outputConfig, type);
	}

	public void speedupAddRemainTime(AdPropUseType type = AdPropUseType.Ad)
	{
	}

	public void humanExplosionAddRemainTime(AdPropUseType type = AdPropUseType.Ad)
	{
		addRemainTime(humanExplosionConfig, type);
	}

	public void spaceSkillAddRemainTime(AdPropUseType type = AdPropUseType.Ad)
	{
		addRemainTime(spaceSkillConfig, type);
	}
	/// <summary>
	/// Extends one of the four adProp timers, chosen by config.id. For output and speedup, the
	/// multiple and the added time come from config.ad when watched through an ad, or from
	/// config.notAd for the Time use type; other use types change nothing. Human explosion and
	/// space skill always add config.getAddDuration(), whatever the use type. In every case the
	/// adProp module is queued for saving. Example: an output ad with ad.extra 2 and ad.duration
	/// 300 sets the multiple to 2 and adds 300.
	/// </summary>
	public void addRemainTime(AdPropConfig config, AdPropUseType type = AdPropUseType.Ad)
	{
		if (config.id == (int)EduObjectHandler.EventResourceMultipleType.output)
		{
			if (type == AdPropUseType.Ad) {
				// The multiple is assigned before the time is added, so a new watch replaces the
				// stored rate instead of stacking it; updateResource reads this multiple on the
				// next frame.
				multipleOutputData.multiple = config.ad.extra;
				multipleOutputData.addRemainTime(config.ad.duration);
			} else if (type == AdPropUseType.Time) {
				multipleOutputData.multiple = config.notAd.extra;
				multipleOutputData.addRemainTime(config.notAd.duration);
			}
		}
		else if (config.id == (int)EduObjectHandler.EventResourceMultipleType.speedup)
		{
			if (type == AdPropUseType.Ad) {
				multipleSpeedupData.multiple = config.ad.extra;
				multipleSpeedupData.addRemainTime(config.ad.duration);
			} else if (type == AdPropUseType.Time) {
				multipleSpeedupData.multiple = config.notAd.extra;
				multipleSpeedupData.addRemainTime(config.notAd.duration);
			}
		}
		else if (config.id == (int)EduObjectHandler.EventResourceMultipleType.humanExplosion)
		{
			multipleHumanExplosionData.addRemainTime(config.getAddDuration());
		}
		else if (config.id == (int)EduObjectHandler.EventResourceMultipleType.spaceSkill)
		{
			multipleSpaceSkillData.addRemainTime(config.getAddDuration());
		}

		this.addCacheData("adProp");
	}

	/// <summary>
	/// Marks every ad prop UI entry with the same config id as finished. onExpireOver calls it for
	/// the space skill and human explosion timers.
	/// </summary>
	public void setAdPropOverStatus(AdPropConfig config)
	{
		foreach (AdPropUIData data in _adPropUIDatas)
		{
			if (config.id == data.adPropConfig.id)
			{
				data.setAdPropOverStatus();
			}
		}
	}

	#endregion
	#endregion

	#region AdTapHouse
	public AdTapHouseData tapHouseData
	{
		get { return DataHandler<AdTapHouseDataHandler>.Instance.tapHouseData; }
	}

	public AdTapHouseConfig tapHouseConfig
	{
		get { return DataHandler<AdTapHouseDataHandler>.Instance.tapHouseConfig; }
	}

    /// <summary>
    /// Set at start from the unlock handler, and later by unlockSystem when an adTapHouse
    /// notification arrives.
    /// </summary>
    public bool unlockAdTapHouse { get; private set; }

	void startAdTapHouse()
	{
        // The saved expiredTime seeds the timer before the timer joins resourceMultipleDatas, so
        // the first update ticks from the persisted state. startResourceMultiple must already have
        // created that list.
        unlockAdTapHouse = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("adTapHouse", null, false);

		tapHouseData.multipleData.onExpireChange += onAdTapHouseExpireChange;
		tapHouseData.multipleData.onExpireOver += onAdTapHouseExpireOver;
		tapHouseData.multipleData.onExpireHandle += handleAdTapHouseExpire;
		tapHouseData.multipleData.setExpireTime(tapHouseData.expiredTime);
		resourceMultipleDatas.Add(tapHouseData.multipleData);
	}

	void stopAdTapHouse()
	{
		tapHouseData.multipleData.onExpireChange -= onAdTapHouseExpireChange;
		tapHouseData.multipleData.onExpireOver -= onAdTapHouseExpireOver;
		tapHouseData.multipleData.onExpireHandle -= handleAdTapHouseExpire;
	}

	void onAdTapHouseExpireChange(ResourceMultipleData data)
	{
		// Change and over notifications are handled the same way, without forcing.
		handleAdTapHouseExpire(data, false);
	}

	void onAdTapHouseExpireOver(ResourceMultipleData data)
	{
		handleAdTapHouseExpire(data, false);
	}

	/// <summary>
	/// Copies the timer state back to the persisted tapHouseData (0 once expired, otherwise the
	/// expireTime) and queues the adTapHouse save.
	/// </summary>
	void handleAdTapHouseExpire(ResourceMultipleData data, bool force = false)
	{
		tapHouseData.expiredTime = data.isExpired == true ? 0 : data.expireTime;
		saveAdTapHouse();
		

		//单机模式,不选择是否刷新界面,在update时要用
		if (data.expireChanged == false)
		{
			return;
		}
	}

	void saveAdTapHouse()
	{
		this.addCacheData("adTapHouse");
	}
	#endregion

	#region Disaster

	#region Data

	public DisasterData[] disasterDatas
	{
		get { return DataHandler<DisasterDataHandler>.Instance.disasterDataArray; }
	}

	public DisasterData[] eventTaskDisasterDatas
	{
		get { return DataHandler<DisasterDataHandler>.Instance.eventTaskDisasterDataArray; }
	}

	/// <summary>
	/// Product of the outputAddition of all disasters, kept current by
	/// updateDisasterOutputAddition; offline and trial gold formulas multiply by it.
	/// </summary>
	public float disasterOutputAddition
	{
		get;
		private set;
	}

    public bool unlockAdDisaster { get; private set;}

    public bool FirstOpen
    {
        get {
            return DataHandler<UserBaseDataHandler>.Instance.FirstOpen;
        }
    }

    /// <summary>
    /// Total count across every disaster type, recomputed on each read and reported to the disaster
    /// count honor.
    /// </summary>
    public int disasterCount
    {
        get {
            int count = 0;
            foreach (DisasterData d in disasterDatas) {
                count += d.count;
            }
            return count;
        }
    }

	#endregion

	/// <summary>
	/// Cache of DisasterUIData keyed by disaster id, filled on demand by getDisasterUIData and
	/// emptied by stopDisaster.
	/// </summary>
	Dictionary<int, DisasterUIData> _disasterUIDatas ;

	/// <summary>
	/// Both multiplier objects start at 1 and are rebuilt on every preload.
	/// </summary>
	public MultiplyObjectByFloat disasterSpeedMulObj;
	/// <summary>
	/// Receives the eventTask entry in handleEventTaskExpire.
	/// </summary>
	public MultiplyObjectByFloat disasterSTIMulObj;

	void startDisaster()
	{
		
		_disasterUIDatas = new Dictionary<int, DisasterUIData>();

		disasterSpeedMulObj = new MultiplyObjectByFloat(1f, (int)EduObjectHandler.CommonObject.practice);

		disasterSTIMulObj = new MultiplyObjectByFloat(1f, (int)EduObjectHandler.CommonObject.practice);

		// Computed before the timer loop so disasterOutputAddition is valid from the first frame.
		updateDisasterOutputAddition();

		foreach (var d in disasterDatas)
		{
			// Each disaster ad timer is seeded from the saved expiredTimes entry with the same
			// key, hooked to the shared disaster expiry handler and added to resourceMultipleDatas
			// so that update ticks it.
			foreach (var multipleData in d.ad.multipleDatas) {
				multipleData.Value.setExpireTime(d.ad.expiredTimes[multipleData.Key]);
				multipleData.Value.onExpireChange += onAdDisasterExpireChange;
				multipleData.Value.onExpireOver += onAdDisasterExpireOver;
				multipleData.Value.onExpireHandle += handleAdDisasterExpire;
                resourceMultipleDatas.Add(multipleData.Value);
			}
		}

        unlockAdDisaster = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("adDisaster", null, false);
	}

    /// <summary>
    /// For each disaster, the earn add time for its id is pushed first and only then are the ad
    /// timer limits recomputed, so the new limits include time bought through earn. Runs at preload
    /// and after each earn disaster purchase.
    /// </summary>
    public void updateMultipleDatasLimitTime()
    {
        foreach (var d in disasterDatas)
        {
            float earnAddTime = earnData.getAddTimeByDisaster(d.id);
            d.ad.updateEarnAddTime(earnAddTime);

            d.ad.updateMultipleDatasLimitTime();
        }
    }

	void stopDisaster()
	{
		_disasterUIDatas.Clear();
	}

	/// <summary>
	/// typeChanged is consumed here. It is reset before updateDisasterAdEvent is raised, so each
	/// change leads to one event, and the flag is cleared even when no listener is attached.
	/// </summary>
	void updateDisaster(float dt)
	{
		foreach (var d in disasterDatas)
		{
			d.update(dt);

			if (d.ad.typeChanged)
			{
				d.ad.typeChanged = false;

				if (updateDisasterAdEvent != null)
					updateDisasterAdEvent(d);
			}			
		}
	}

	/// <summary>
	/// After a count upgrade, the output product and the trial's origin disaster list are
	/// refreshed; updateTrialDisaster adds a disaster to that list once its count is no longer 0.
	/// </summary>
	public void upgradeDisasterCount(DisasterData data, int level = 1)
	{
		upgradeDisaster(data, "count", level);

		updateDisasterOutputAddition();
		updateTrialDisaster();
	}

	public void upgradeDisasterSpeed(DisasterData data, int level = 1)
	{
		upgradeDisaster(data, "speed", level);
	}

	public void upgradeDisasterSkill(DisasterData data, int level = 1)
	{
		upgradeDisaster(data, "skill", level);
	}

	public void upgradeDisasterOutput(DisasterData data, int level = 1)
	{
		upgradeDisaster(data, "output", level);
	}

	public void upgradeDisasterSkillLvUp(DisasterData data, int level = 1)
	{
		upgradeDisaster(data, "skillLvUp", level);
	}

	/// <summary>
	/// Shared path for the five upgrade kinds: level change, save queue, then stats (task for all
	/// keys, honor for count, trial for the others), then the event matching the key. A key outside
	/// the five raises no event.
	/// </summary>
	void upgradeDisaster(DisasterData data, string key, int level = 1)
	{
		data.upgradeLevel(key, level);

		saveDisaster();

		statUpgradeDisaster(data.id, key);

        OnUpgradeDisaster upgradeEvent = null;
        if (key == "count")
            upgradeEvent = upgradeDisasterCountEvent;
        else if (key == "speed")
            upgradeEvent = upgradeDisasterSpeedEvent;
        else if (key == "skill")
            upgradeEvent = upgradeDisasterSkillEvent;
        else if (key == "output")
            upgradeEvent = upgradeDisasterOutputEvent;
        else if (key == "skillLvUp")
            upgradeEvent = upgradeDisasterSkillLvUpEvent;

        if (upgradeEvent != null)
        {
            upgradeEvent(data);
        }
	}

    /// <summary>
    /// Same flow as upgradeDisaster but through testUpgradeLevel. Here the output product and the
    /// trial list are refreshed after every key, not only after count.
    /// </summary>
    public void testUpgradeDisaster(DisasterData data, string key = "count", int level = 1)
    {
        //test
        data.testUpgradeLevel(key, level);

        saveDisaster();

        statUpgradeDisaster(data.id, key);

        OnUpgradeDisaster upgradeEvent = null;
        if (key == "count")
            upgradeEvent = upgradeDisasterCountEvent;
        else if (key == "speed")
            upgradeEvent = upgradeDisasterSpeedEvent;
        else if (key == "skill")
            upgradeEvent = upgradeDisasterSkillEvent;
        else if (key == "output")
            upgradeEvent = upgradeDisasterOutputEvent;

        if (upgradeEvent != null)
        {
            upgradeEvent(data);
        }

        updateDisasterOutputAddition();
        updateTrialDisaster();
    }

	void saveDisaster()
	{
		this.addCacheData("disaster");
	}


	/// <summary>
	/// Creates the UI data on the first request and returns the same instance afterwards, until
	/// stopDisaster clears the cache.
	/// </summary>
	public DisasterUIData getDisasterUIData(DisasterData d)
	{
		DisasterUIData disasterUIData;
		if (!_disasterUIDatas.TryGetValue(d.id, out disasterUIData))
		{
			disasterUIData = new DisasterUIData(d, this);

			_disasterUIDatas[d.id] = disasterUIData;
		}
		return disasterUIData;
	}

	/// <summary>
	/// Looks the disaster up by id in DisasterDataHandler.disasterDatas and goes through the same
	/// cache.
	/// </summary>
	public DisasterUIData getDisasterUIDataById(int id)
	{
		var d = DataHandler<DisasterDataHandler>.Instance.disasterDatas[id];
		return getDisasterUIData(d);
	}

	/// <summary>
	/// Starts at 1 and multiplies in each disaster's outputAddition. For example, additions of 1.2
	/// and 1.5 give 1.8; with no disasters the result stays 1.
	/// </summary>
	public void updateDisasterOutputAddition()
	{
		disasterOutputAddition = 1f;
		foreach (var d in disasterDatas)
		{
			disasterOutputAddition *= d.outputAddition;
		}
		UnityEngine.Debug.Log("updateDisasterOutputAddition:outputAddition." + disasterOutputAddition);
	}

	//********** 查看广告获得额外奖励 **********
	void onAdDisasterExpireChange(ResourceMultipleData data)
	{
		handleAdDisasterExpire(data, false);
	}

	void onAdDisasterExpireOver(ResourceMultipleData data)
	{
		handleAdDisasterExpire(data, false);
	}

	/// <summary>
	/// Handles expiry for any disaster ad timer. The owning disaster is found by scanning every
	/// disaster's ad timers for this exact instance; only timers registered in startDisaster are
	/// subscribed, so a match is expected. The persisted expired time (0 once expired) is written
	/// back before the change check.
	/// </summary>
	void handleAdDisasterExpire(ResourceMultipleData data, bool force = false)
	{
		saveDisaster();

		DisasterData disasterData = null;
		foreach (var d in disasterDatas)
		{
			foreach (var multipleData in d.ad.multipleDatas) {
				if (multipleData.Value == data) {
					disasterData = d;
					break;
				}
			}
			if (disasterData != null) break;
		}
		disasterData.ad.updateExpiredTime(data.type, data.isExpired == true ? 0 : data.expireTime);

		//单机模式,不选择是否刷新界面,在update时要用
		if (data.expireChanged == false && !force)
		{
			return;
		}

		// An expired timer resets the disaster's ad entry to 1. A live timer sets speed to the
		// configured rate for its timer type, or sets the skill entry to a fixed 0.001. Other
		// timer types only raise the buff event.
		if (data.isExpired == true)
		{
			if (data.type == (int)EduObjectHandler.DisasterMultipleObject.speedup) {
				disasterData.speedMulObj.set("ad", 1);
			} else if (data.type == (int)EduObjectHandler.DisasterMultipleObject.skill) {
				disasterData.stiMulObj.set("ad", 1);
			}
		}
		else
		{
			if (data.type == (int)EduObjectHandler.DisasterMultipleObject.speedup) {
				disasterData.speedMulObj.set("ad", disasterData.ad.config.cons[data.type].rate);
			} else if (data.type == (int)EduObjectHandler.DisasterMultipleObject.skill) {
				disasterData.stiMulObj.set("ad", 0.001f);
			}
		}

        if (updateDisasterBuffEvent != null)
            updateDisasterBuffEvent(disasterData);
	}
	#endregion

	#region Disaster15Point

    /// <summary>
    /// Built once by initDisasterSkill15PointObject; pop and push track how often each point set is
    /// in use.
    /// </summary>
    ExtendList<DisasterSkill15PointObject> _disasterSkill15PointObjects;

	/// <summary>
	/// Only the first call builds the list, using that disaster's skill count. With count 3, y is
	/// about 0.333 and n is ceil(0.333 / 0.05) = 7. Point i holds 0.05·i, 0.05·i + 0.333 and 0.05·i
	/// + 0.667, so point 0 is 0, 0.333, 0.667 and point 1 is 0.05, 0.383, 0.717. The n offsets step
	/// by 0.05 across one spacing y.
	/// </summary>
	public void initDisasterSkill15PointObject(DisasterData disasterData)
	{
		if (_disasterSkill15PointObjects != null) return;

		_disasterSkill15PointObjects = new ExtendList<DisasterSkill15PointObject>();

        int count = disasterData.skillConfig.count;
        float y = 1.0f / count;
        float t = 0;
        float space = 0.05f;
        int n = ((int)Mathf.Ceil(y / space));
        for (int i = 0; i < n; i++)
        {
            DisasterSkill15PointObject point = new DisasterSkill15PointObject();
            point.id = i;
            for (int j = 0; j < count; j++)
            {
                point.ys.Add(y * j + t);
            }
            _disasterSkill15PointObjects.Add(point);

            t += space;
        }
	}

    /// <summary>
    /// Picks at random, through IntConvert.toCCRandomIndex, among the point sets with the lowest
    /// useCount, and increments the count of the one picked. The list must have been built by
    /// initDisasterSkill15PointObject first. Example: counts 2, 1 and 1 give a random choice
    /// between the two sets at 1.
    /// </summary>
    public DisasterSkill15PointObject popDisasterSkill15PointObject()
    {
        int minUseCount = int.MaxValue;
        foreach (var o in _disasterSkill15PointObjects.ToArray)
        {
            if (o.useCount < minUseCount)
                minUseCount = o.useCount;
        }
        var objs = _disasterSkill15PointObjects.FindAll(x => { return x.useCount == minUseCount; });
        var r = objs[IntConvert.toCCRandomIndex(objs.Count)];
        r.useCount++;
		return r;
	}

	/// <summary>
	/// Returns a set by decrementing its useCount, which makes popDisasterSkill15PointObject favour
	/// it again.
	/// </summary>
	public void pushDisasterSkill15PointObject(DisasterSkill15PointObject pointObject)
	{
        pointObject.useCount--;
	}
	#endregion

	#region Earn
	public EarnData earnData
	{
		get { return DataHandler<EarnDataHandler>.Instance.earnData; }
	}

    /// <summary>
    /// Set at start and by unlockSystem for the earn module.
    /// </summary>
    public bool unlockEarn { get; private set; }

	public List<EarnUIData> earnPropUIDatas;
	public List<EarnUIData> earnAdditionUIDatas;

	/// <summary>
	/// Seeds the earn entry of the output multiplier from the saved multiply, then builds two UI
	/// lists. The addition list is ordered as follows: human explosion configs; disaster count
	/// configs whose id matches an existing disaster, in disaster order; the first space skill
	/// config for the current space skill; disaster configs that match an existing disaster; then
	/// multiple configs. Output configs go to the prop list.
	/// </summary>
	public void startEarn()
	{
        unlockEarn = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("earn", null, false);
        outputMultipleObject.set("earn", earnData.multiply);
		earnPropUIDatas = new List<EarnUIData>();
		earnAdditionUIDatas = new List<EarnUIData>();

		foreach (var earn in earnData.config.humanExplosion)
		{
			EarnUIData earnUIData = new EarnUIData();
			earnUIData.humanExplosionConfig = earn;
			earnUIData.earnData = earnData;
			earnAdditionUIDatas.Add(earnUIData);
		}

		foreach (var disaster in disasterDatas)
		{
			foreach (var earn in earnData.config.disasterCount)
			{
				if (disaster.id == earn.id)
				{
					EarnUIData earnUIData = new EarnUIData();
					earnUIData.disasterCountConfig = earn;
					earnUIData.earnData = earnData;
					earnAdditionUIDatas.Add(earnUIData);
				}
			}
		}

		foreach (var config in earnData.config.spaceSkill)
		{
			if (spaceConfig.skill.id == config.spaceSkillId)
			{
				EarnUIData earnUIData = new EarnUIData();
				earnUIData.spaceSkillConfig = config;
				earnUIData.earnData = earnData;
				earnAdditionUIDatas.Add(earnUIData);
                break;
			}
		}

		foreach (var disaster in disasterDatas)
		{
			foreach (var earn in earnData.config.disaster)
			{
				if (disaster.id == earn.id)
				{
					EarnUIData earnUIData = new EarnUIData();
					earnUIData.disasterConfig = earn;
					earnUIData.earnData = earnData;
					earnAdditionUIDatas.Add(earnUIData);
				}
			}
		}

		foreach (var multiple in earnData.config.multiple)
		{
			EarnUIData earnUIData = new EarnUIData();
			earnUIData.multipleConfig = multiple;
			earnUIData.earnData = earnData;
			earnAdditionUIDatas.Add(earnUIData);
		}

		foreach (var output in earnData.config.output)
		{
			EarnUIData earnUIData = new EarnUIData();
			earnUIData.outputConfig = output;
			earnUIData.earnData = earnData;
			earnPropUIDatas.Add(earnUIData);
		}
	}

	public bool checkCanBuyEarn()
	{
		return false;
	}

	public void stopEarn()
	{
		earnPropUIDatas.Clear();
		earnAdditionUIDatas.Clear();

        upgradeEarnDisasterCountAction = null;
	}

	/// <summary>
	/// Spends config.gem and grants gold equal to the offline output for config.time, truncated to
	/// int. addGold queues the resource save itself.
	/// </summary>
	public void triggerEarnOutput(EarnOutputConfig config)
	{
		costGem(config.gem);
		addGold(getOfflineOutputByTime((int)config.time));
        string msg  = string.Format("购买道具立即获得收益id{0}", config.id);
        TTrackerSDKManager.Instance.LogCostItem(userData.userLevel, "gem", "gem", msg, (int)config.gem);
	}

	/// <summary>
	/// Earn purchases follow a common order. The cost is read from earnData before updateBuyCount
	/// runs. Gem is then spent (costGem clamps the balance at zero), the buy is recorded, the
	/// affected time limit is recomputed, the earn save is queued, listeners are notified, and the
	/// cost is logged truncated to int.
	/// </summary>
	public void triggerEarnHumanExplosion(EarnHumanExplosionConfig config)
	{
        double cost = earnData.getCostGem(config);
        costGem(cost);

		earnData.updateBuyCount(config);

		updateHumanExplosionMultipleData();

		saveEarn();
        if (updateEarnHumanExplosionAction != null)
            updateEarnHumanExplosionAction();

        string msg = string.Format("购买道具人口爆发时间id{0}", config.id);
        TTrackerSDKManager.Instance.LogCostItem(userData.userLevel, "gem", "gem", msg, (int)cost);
	}

	public void triggerEarnDisaster(EarnDisasterConfig config)
	{
        double cost = earnData.getCostGem(config);
        costGem(cost);

		earnData.updateBuyCount(config);

		updateMultipleDatasLimitTime();

		saveEarn();

        if (updateEarnDisasterAction != null)
            updateEarnDisasterAction();

        string msg = string.Format("购买道具灾难时间id{0}", config.id);
        TTrackerSDKManager.Instance.LogCostItem(userData.userLevel, "gem", "gem", msg, (int)cost);
	}

    public event OnUpgradeEarnDisasterCount upgradeEarnDisasterCountAction;

	/// <summary>
	/// Overload for disaster count configs. It follows the same order as the other earn purchases
	/// but notifies upgradeEarnDisasterCountAction with the config and writes no tracking log.
	/// </summary>
	public void triggerEarnDisaster(EarnDisasterCountConfig config)
	{
        double cost = earnData.getCostGem(config);
        costGem(cost);

		earnData.updateBuyCount(config);

		updateMultipleDatasLimitTime();

		saveEarn();

        if (upgradeEarnDisasterCountAction != null)
            upgradeEarnDisasterCountAction(config);
	}

	public void triggerEarnSpaceSkill(EarnSpaceSkillConfig config)
	{
        double cost = earnData.getCostGem(config);
        costGem(cost);

		earnData.updateBuyCount(config);

		updateSpaceSkillMultipData();

		saveEarn();

        if (updateEarnSpaceSkillAction != null)
            updateEarnSpaceSkillAction();

        string msg = string.Format("购买道具空投灾难时间id{0}", config.id);
        TTrackerSDKManager.Instance.LogCostItem(userData.userLevel, "gem", "gem", msg, (int)cost);
	}

	/// <summary>
	/// After updateMultiply, the earn entry of outputMultipleObject is refreshed so that the next
	/// updateResource applies the new multiply.
	/// </summary>
	public void triggerEarnMultiply(EarnMultipleConfig config)
	{
		costGem(config.gem);

		earnData.updateMultiply(config);

		saveEarn();

		outputMultipleObject.set("earn", earnData.multiply);

        if (updateEarnMultiplyAction != null)
            updateEarnMultiplyAction();

        string msg = string.Format("购买道具收益加倍id{0}", config.id);
        TTrackerSDKManager.Instance.LogCostItem(userData.userLevel, "gem", "gem", msg, (int)config.gem);
	}

	/// <summary>
	/// Linear scans of the addition list that return the first matching UI data, or null; the two
	/// helpers below work the same way with their own config field.
	/// </summary>
	public EarnUIData getEarnDisasterConfig(int disasterId)
	{
		EarnUIData earnUIData = null;
		foreach (var uiData in earnAdditionUIDatas)
		{
			if (uiData.disasterConfig != null && uiData.disasterConfig.disasterId == disasterId)
			{
				earnUIData = uiData;
				break;
			}
		}
		return earnUIData;
	}

	public EarnUIData getEarnHumanExplosionConfig(int id = 1)
	{
		EarnUIData earnUIData = null;
		foreach (var uiData in earnAdditionUIDatas)
		{
			if (uiData.humanExplosionConfig != null && uiData.humanExplosionConfig.id == id)
			{
				earnUIData = uiData;
				break;
			}
		}
		return earnUIData;
	}

	public EarnUIData getEarnSpaceSkillConfig(int spaceSkillId)
	{
		EarnUIData earnUIData = null;
		foreach (var uiData in earnAdditionUIDatas)
		{
			if (uiData.spaceSkillConfig != null && uiData.spaceSkillConfig.spaceSkillId == spaceSkillId)
			{
				earnUIData = uiData;
				break;
			}
		}
		return earnUIData;
	}

	void saveEarn()
	{
		this.addCacheData("earn");
	}
	#endregion

	#region Event
    /// <summary>
    /// Chosen by the current scene name in preloadEvent; many subsystems read it, so it must be set
    /// before any start step runs.
    /// </summary>
    public EventData currentEventData { get; private set; }

	public EventData[] allEventDataList
	{
		get { return DataHandler<EventDataHandler>.Instance.allEventDataList; }
	}

    /// <summary>
    /// Number of events whose status is Unlock, recomputed on each read; statUnlockAreaHonor
    /// reports it.
    /// </summary>
    public int eventCount
    {
        get {
            int count = 0;
            foreach (EventData ed in allEventDataList) {
                if (ed.status == EventStatus.Unlock) {
                    count++;
                }
            }
            return count;
        }
    }

	void preloadEvent()
	{
		UnityEngine.Debug.Log("preloadEvent:" + SingletonData<SettingManager>.Instance.currentSceneName);
		currentEventData = DataHandler<EventDataHandler>.Instance.getEventData(SingletonData<SettingManager>.Instance.currentSceneName);

        // Hands the current event's updateUnlockSystem to the unlock handler before preloadOver
        // runs the level and trial unlock checks.
        DataHandler<UnlockSystemDataHandler>.Instance.updateUnlockSystem = currentEventData.updateUnlockSystem;

		preloadUnlockingEvent();

        TTrackerSDKManager.Instance.LogStartPlay(userData.userLevel, "进入区域", currentEventData.id);
	}

	/// <summary>
	/// Starts unlocking the event whose id is one above the current one, but only if it exists, is
	/// still Locked and the user level has reached its UnlockLevel. Example: current id 2, user
	/// level 15, event 3 Locked with UnlockLevel 12 is passed to unlockingEventById; at level 10
	/// nothing happens. It runs again on each level change.
	/// </summary>
	void preloadUnlockingEvent()
	{
        EventData nextEvent = getNextEventData(currentEventData);
		if (nextEvent == null) return;
		if (nextEvent.status != EventStatus.Locked) return;
		if (userData.userLevel < nextEvent.config.UnlockLevel) return;

		unlockingEventById(nextEvent.id);
	}



	Dictionary<int, EventUIData> _eventUIDatas;

	/// <summary>
	/// Creates the UI cache empty, then starts the task and rebirth parts of the current event,
	/// which need outputMultipleObject and resourceMultipleDatas to exist already.
	/// </summary>
	void startEvent()
	{
		_eventUIDatas = new Dictionary<int, EventUIData>();

		startEventTask();
		startEventRebirth();
	}

	void updateEvent(float dt)
	{
        updateEventTask(dt);
    }

	void stopEvent()
	{
		stopEventTask();

		_eventUIDatas.Clear();
		DataHandler<EventDataHandler>.Instance.cleanUIData();
	}

	void saveEvent()
	{
		this.addCacheData("event");
	}

	/// <summary>
	/// Refreshes the cached entry's values before returning it; the id must already be in the
	/// cache.
	/// </summary>
	public EventUIData getEventUIData(int id)
	{
		var uiData = _eventUIDatas[id];
		uiData.updateValue();
		return uiData;
	}

	/// <summary>
	/// The next and previous events are found by a linear search for id + 1 or id - 1; null is
	/// returned when no event has that id.
	/// </summary>
	public EventData getNextEventData(EventData data)
	{
		var nextId = data.id + 1;
		foreach (var ed in allEventDataList)
		{
			if (ed.id == nextId)
			{
				return ed;
			}
		}
		return null;
	}

	public EventData getLastEventData(EventData data)
	{
		var lastId = data.id - 1;
		foreach (var ed in allEventDataList)
		{
			if (ed.id == lastId)
			{
				return ed;
			}
		}
		return null;
	}

	/// <summary>
	/// The UI is notified and the event module queued only when the handler reports a change.
	/// </summary>
	public void unlockEventById(int eventId)
	{
		if (DataHandler<EventDataHandler>.Instance.unlockEventById(eventId))
		{
			if (eventStatusChange != null)
				eventStatusChange();
			
			saveEvent();
		}
	}

	public bool unlockingEventById(int eventId)
	{
		var r = DataHandler<EventDataHandler>.Instance.unlockingEventById(eventId);
		if (r)
		{
			saveEvent();
			if (eventStatusChange != null)
				eventStatusChange();
		}
		return r;
	}



	#region Event.EventRebirth
	public bool isEventRebirthAppear
	{
		get {
			return currentEventData.containsRebirth && currentEventData.rebirthData.appear;
		}
	}

	/// <summary>
	/// Rebirth can be bought only when the event has rebirth data, the user level has reached
	/// targetLevel and the status is buying.
	/// </summary>
	public bool isEventRebirthTarget
	{
		get {
			return currentEventData.containsRebirth &&
				currentEventData.rebirthData.targetLevel <= userData.userLevel && currentEventData.rebirthData.status == (int)EduObjectHandler.EventRebirthStatus.buying;
		}
	}


    /// <summary>
    /// Gem reward for rebirth at the current user level, or 0 when the event has no rebirth data.
    /// </summary>
    public double eventRebirthGem
    {
        get
        {
            if (!currentEventData.containsRebirth)
                return 0;
            return currentEventData.rebirthData.getGem(userData.userLevel);
        }
    }

    /// <summary>
    /// Uses the larger of the user level and the target level, so below the target the preview
    /// shows the target's output: level 30 with target 50 asks for level 50.
    /// </summary>
    public float eventRebirthHumanOutput
    {
        get
        {
            if (!currentEventData.containsRebirth)
                return 0;
            return currentEventData.rebirthData.getHumanOutput(Mathf.Max(userData.userLevel, currentEventData.rebirthData.targetLevel));
        }
    }

	/// <summary>
	/// When the event has rebirth data, its humanOutput becomes the eventRebirth output entry and
	/// its timer joins resourceMultipleDatas; otherwise the level sync below does nothing.
	/// </summary>
	void startEventRebirth()
	{
		if (currentEventData.containsRebirth)
        {
			outputMultipleObject.set("eventRebirth", currentEventData.rebirthData.humanOutput);
            resourceMultipleDatas.Add(currentEventData.rebirthData.multipleData);
        }

		updateEventRebirthLevel();
	}

	/// <summary>
	/// Called at start and on every level change; it writes the event module only when rebirth data
	/// exists.
	/// </summary>
	public void updateEventRebirthLevel()
	{
		if (currentEventData.containsRebirth)
		{
			currentEventData.rebirthData.updateLevel(userData.userLevel);
			saveEvent();
		}
	}

    /// <summary>
    /// Houses are reset from the current rebirth count first. Then the gem is granted and
    /// remembered in eventReGem, which getTotalGem subtracts from the balance. Only after that are
    /// the count and lock updated. eventReGem is overwritten each time, not accumulated.
    /// </summary>
    public void upgradeEventRebirth()
    {
        unlockNextEventHouseByForce();

        addGem(eventRebirthGem);
        DataHandler<EventDataHandler>.Instance.eventReGem = eventRebirthGem;

        currentEventData.rebirthData.updateCount(userData.userLevel);
        currentEventData.rebirthData.setLock();

        saveEvent();

        TTrackerSDKManager.Instance.LogGetItem(userData.userLevel, "gem", "gem", "重生", (int)eventRebirthGem);
    }

	/// <summary>
	/// An ad unlock also increments the rebirth adCount before the unlock is applied.
	/// </summary>
	public void setEventRebirthUnlock(bool byAd)
	{
		if (byAd)
		{
			currentEventData.rebirthData.takeEffect.adCount += 1;
		}

		currentEventData.rebirthData.setUnlock();

		saveEvent();
	}

	#endregion

	#region EventTask
	//********** 任务系统 **********
	ResourceMultipleData _eventTaskMultipleData;
	/// <summary>
	/// Both are set only when the current event has a task. The methods below either check
	/// containsTask or are subscribed only when it holds.
	/// </summary>
	EventTaskData _eventTaskData;
    public double eventTaskRemainTime
    {
        get {
            if (!currentEventData.containsTask)
                return 0;
            return _eventTaskMultipleData.remainTime;
        }
    }

	void startEventTask()
	{
        if (currentEventData.containsTask)
        {
            _eventTaskData = currentEventData.taskData;

            // A new timer with module "event", seeded from the saved expiredTime, so that
            // addCacheData(data.module) in handleEventTaskExpire queues the event module.
            ResourceMultipleData data = new ResourceMultipleData();

            data.module = "event";

            data.setExpireTime(_eventTaskData.expiredTime);
            data.onExpireChange += onEventTaskExpireChange;
            data.onExpireOver += onEventTaskExpireOver;
            data.onExpireHandle += handleEventTaskExpire;

            _eventTaskMultipleData = data;
            resourceMultipleDatas.Add(_eventTaskMultipleData);
        }
	}

    void updateEventTask(float dt)
    {
        if (currentEventData.containsTask)
        {
            triggerEventTaskByTime(dt);
        }
    }

	void stopEventTask()
	{
        _eventTaskMultipleData = null;
	}

	/// <summary>
	/// Advances the task by dt; completeEventTaskEvent fires only on the frame in which
	/// upgradeTaskByTime reports completion.
	/// </summary>
	public void triggerEventTaskByTime(float dt)
	{
		if (currentEventData.upgradeTaskByTime(dt))
		{
			if (completeEventTaskEvent != null)
				completeEventTaskEvent(currentEventData.taskData);
		}
	}

    /// <summary>
    /// Adds time to the task timer; it does nothing for events without a task.
    /// </summary>
    public void updateEventTaskExpireTime(double time)
    {
        if (currentEventData.containsTask)
        {
            _eventTaskMultipleData.addRemainTime(time);
        }
    }


	void onEventTaskExpireChange(ResourceMultipleData data)
	{
		handleEventTaskExpire(data, false);
	}

	void onEventTaskExpireOver(ResourceMultipleData data)
	{
		handleEventTaskExpire(data, false);
	}

	/// <summary>
	/// On every call, writes the timer state back to the task data (0 once expired) and queues its
	/// module. After the change check, an expired timer resets the eventTask entries to neutral
	/// values (multipliers 1, extra count 0) and raises stopEventTaskEvent. A live timer applies
	/// the task reward's output, speed, count and skill rate and raises startEventTaskEvent.
	/// </summary>
	void handleEventTaskExpire(ResourceMultipleData data, bool force = false)
	{
		_eventTaskData.expiredTime = data.isExpired == true ? 0 : data.expireTime;
        addCacheData(data.module);

		//单机模式,不选择是否刷新界面,在update时要用
		if (data.expireChanged == false && !force)
		{
			return;
		}

		if (data.isExpired == true)
		{
			outputMultipleObject.set("eventTask", 1);
			speedMultipleObject.set("eventTask", 1);
			humanExtraCountMulObj.set("eventTask", 0);
			disasterSTIMulObj.set("eventTask", 1);
			
			if (stopEventTaskEvent != null)
				stopEventTaskEvent(currentEventData.taskData);
		}
		else
		{
			outputMultipleObject.set("eventTask", _eventTaskData.config.Reward.HumanOutput);
			speedMultipleObject.set("eventTask", _eventTaskData.config.Reward.HumanSpeed);
			humanExtraCountMulObj.set("eventTask", _eventTaskData.config.Reward.HumanCount);
			disasterSTIMulObj.set("eventTask", _eventTaskData.config.Reward.DisasterSTIRate);

			if (startEventTaskEvent != null)
				startEventTaskEvent(currentEventData.taskData);
		}
	}
	#endregion
	#endregion

	#region Facebook
	/// <summary>
	/// Three login result events all refresh the output display, so mainNode must be set before any
	/// of them fires.
	/// </summary>
	void startFaceBook()
	{
		DataHandler<FacebookManager>.Instance.LoginFailEvent += refreshFacebookMultiply;
		DataHandler<UserBaseDataHandler>.Instance.FacebookLoginFailEvent += refreshFacebookMultiply;
		DataHandler<UserBaseDataHandler>.Instance.FacebookLoginEndEvent += refreshFacebookMultiply;
	}

	void stopFaceBook()
	{
		DataHandler<FacebookManager>.Instance.LoginFailEvent -= refreshFacebookMultiply;
		DataHandler<UserBaseDataHandler>.Instance.FacebookLoginFailEvent -= refreshFacebookMultiply;
		DataHandler<UserBaseDataHandler>.Instance.FacebookLoginEndEvent -= refreshFacebookMultiply;
	}

	void refreshFacebookMultiply()
	{
		mainNode.updateOutputUI();
	}

	#endregion

	#region Honor
	public HonorGroupData honorGroup
	{
		get { return DataHandler<HonorDataHandler>.Instance.honorGroup; }
	}

	public bool canClaimHonor
	{
		get { return honorGroup.canClaim; }
	}

    /// <summary>
    /// Honor uses the same unlock flag as signTask.
    /// </summary>
    public bool unlockHonor
    {
        get { return unlockSignTask; }
	}

    public event OnCustomAction unlockHonorAction;
	public event OnHonorAction claimHonorAction;

	/// <summary>
	/// Honor stats taken at login: the disaster total, the unlocked areas, and the trial streak
	/// check in login mode.
	/// </summary>
	public void startHonor()
	{
		statDisasterCountHonor();
		statUnlockAreaHonor();
		statCompleteTrialHonor(login : true);
	}

	public void stopHonor()
	{
        unlockHonorAction = null;
		claimHonorAction = null;
	}

	#region Stat
	public void statKillHumanHonor()
	{
		if (unlockHonor)
			statHonor((int)EduObjectHandler.HonorType.killHuman, new HonorParameters(1, currentEventData.id));
	}

	public void statUpgradeHumanHonor()
	{
		if (unlockHonor)
			statHonor((int)EduObjectHandler.HonorType.upgradeHuman, new HonorParameters(1, currentEventData.id));
	}

	/// <summary>
	/// Classifies the last trial completion relative to today: -1 when it was today, 1 when it was
	/// yesterday or none is recorded, 0 otherwise. Example: last completion 22:00 yesterday, now
	/// 09:00. localDt1 is today 00:00, lastDt is before it, and lastDt plus one day is today 22:00,
	/// inside today, so the result is 1. A completion two days earlier gives 0.
	/// </summary>
	public void statCompleteTrialHonor(bool login = false)
	{
		if (!unlockHonor) return;

		double lastTime = honorGroup.lastTrialCompleteTime;
		double nowTime = NTPManger.Instance.doubleTime;
		UnityEngine.Debug.Log(string.Format("statCompleteTrialHonor time:{0}, lastTime:{1}", nowTime, lastTime));
        double valueTmp = 0;
		if (lastTime > 0)
		{
            // Timestamps are seconds added to DTC.UnixDateTime, converted to local time, so day
            // boundaries fall on local midnights rather than UTC ones.
            DateTime timeOrigin = DTC.UnixDateTime;
			DateTime localDt = TimeZoneInfo.ConvertTime(timeOrigin.AddSeconds(nowTime), TimeZoneInfo.Local);
			DateTime lastDt = TimeZoneInfo.ConvertTime(timeOrigin.AddSeconds(lastTime), TimeZoneInfo.Local);
			DateTime localDt1 = new DateTime(localDt.Year, localDt.Month, localDt.Day);
			DateTime localDt2 = localDt1.AddSeconds(86400);
			UnityEngine.Debug.Log(string.Format("statCompleteTrialHonor localDt:{0}", localDt));
			UnityEngine.Debug.Log(string.Format("statCompleteTrialHonor lastDt:{0}", lastDt));
			UnityEngine.Debug.Log(string.Format("statCompleteTrialHonor localDt1:{0}", localDt1));
			UnityEngine.Debug.Log(string.Format("statCompleteTrialHonor localDt2:{0}", localDt2));

			if (localDt1 < lastDt && lastDt < localDt2)
			{
				//同一天
				UnityEngine.Debug.Log("statCompleteTrialHonor localDt1 < lastDt && lastDt < localDt2");
                valueTmp = -1;
			}
			else if (localDt1 > lastDt)
			{
				UnityEngine.Debug.Log("statCompleteTrialHonor localDt1 > lastDt");
				//不同天
				DateTime lastDt1 = lastDt.AddSeconds(86400);
				if (localDt1 < lastDt1 && lastDt1 < localDt2)
				{
					//次日
					UnityEngine.Debug.Log("statCompleteTrialHonor localDt1 < lastDt1 && lastDt1 < localDt2");
					valueTmp = 1;
				}
				else
				{
					valueTmp = 0;
				}
			}
			else
			{
				UnityEngine.Debug.Log("statCompleteTrialHonor lastDt > localDt2");
				valueTmp = 0;
			}
		}
		else
		{
			UnityEngine.Debug.Log("statCompleteTrialHonor lastTime = 0");
			//没有过
			valueTmp = 1;
		}

        saveTrial();

		// At login, only a broken streak (0) is reported, and the stored time is cleared. On a
		// completion, any non-negative result is reported: 1 stores now as the last completion and
		// 0 clears it. A result of -1 (already done today) reports nothing.
		if (login && valueTmp == 0)
		{
			statHonor((int)EduObjectHandler.HonorType.completeTrial, new HonorParameters(valueTmp, -1));

			//将过期时间清零
			honorGroup.lastTrialCompleteTime = 0;
		}
		else if (!login && valueTmp >= 0)
		{
			statHonor((int)EduObjectHandler.HonorType.completeTrial, new HonorParameters(valueTmp, -1));
            honorGroup.lastTrialCompleteTime = valueTmp == 0 ? 0 : nowTime;
		}
	}

	public void statDisasterCountHonor()
	{
		if (unlockHonor)
			statHonor((int)EduObjectHandler.HonorType.disasterCount, new HonorParameters(disasterCount, currentEventData.id));
	}

	/// <summary>
	/// Not gated by unlockHonor, unlike the other honor stats.
	/// </summary>
	public void statUnlockAreaHonor()
	{
		statHonor((int)EduObjectHandler.HonorType.unlockArea, new HonorParameters(eventCount, -1));
	}

	public void statHonor(int type, HonorParameters parameters)
	{
		honorGroup.statCount(type, parameters);
		saveHonor();
	}
	#endregion

	#region Claim
	/// <summary>
	/// Returns false without granting anything when honorData refuses the claim. Ad claims multiply
	/// both the gem and the skill piece rewards by config.adsRate: gem 10 with adsRate 2 grants 20.
	/// </summary>
	public bool claimHonorReward(HonorData honorData, bool byAds = false)
	{
		if (honorData.claimReward() == false)
			return false;

		addGem(honorData.gem * (byAds ? honorGroup.config.adsRate : 1));
        addDisasterSkillLvUpPiece(honorData.lvUpPiece * (byAds ? honorGroup.config.adsRate : 1));
		honorData.setNextClaim();
		if (claimHonorAction != null)
			claimHonorAction(honorData);

		saveHonor();

		return true;
	}
	#endregion

	void saveHonor()
	{
		this.addCacheData("honor");
	}
	#endregion

	#region House

	public HouseData[] houseDatas
	{
		get { return DataHandler<HouseDataHandler>.Instance.houseDataArray; }
	}

    /// <summary>
    /// Counts houses whose status is open, recomputed on each read.
    /// </summary>
    public int unlockHouseCount {
        get {
            int count = 0;
            foreach (HouseData house in houseDatas) {
                if (house.status == (int)EduObjectHandler.HouseStatus.open) {
                    count ++;
                }
            }
            return count;
        }
    }
        
	#region Start
	void startHouse()
	{
		unlockingHouse();
	}

	void stopHouse()
	{
        
	}
	#endregion

	#region Unlock
	/// <summary>
	/// Returns if any house is already unlocking; otherwise starts the first locked house in array
	/// order. With statuses open, open, locked, locked, the third house starts.
	/// </summary>
	public void unlockingHouse()
	{
		//解锁顺序
		foreach (var h in houseDatas)
		{
			if (h.status == (int)EduObjectHandler.HouseStatus.unlocking)
			{
				return;
			}
		}

		foreach (var h in houseDatas)
		{
			if (h.status == (int)EduObjectHandler.HouseStatus.locked)
			{
				unlockingHouse(h);
				return;
			}
		}
		
	}

	public void unlockingHouse(HouseData data)
    {
		data.unlocking();

        if (unlockingHouseEvent != null)
            unlockingHouseEvent(data);
		
		saveHouse();
	}

	/// <summary>
	/// The open count for the trial stat is read after data.unlock() and after the next locked
	/// house has started unlocking, so it includes this house.
	/// </summary>
	public void unlockHouse(HouseData data)
    {
        data.unlock();

		if (SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
		{
			SingletonData<NotificationManager>.Instance.ScheduleLogin();
		}

		saveHouse();

        if (unlockHouseEvent != null)
            unlockHouseEvent(data);

		unlockingHouse();

        //试炼
        statUnlockHouseTrial(unlockHouseCount);
	}

	/// <summary>
	/// Houses at an index up to the rebirth count + 1 are opened and the rest locked; a count of 2
	/// opens indices 0 to 3. unlockingHouse then starts the first locked one.
	/// </summary>
	public void unlockNextEventHouseByForce()
	{
		for (int i = 0; i < houseDatas.Length; i++)
		{
			HouseData data = houseDatas[i];
			if (i <= currentEventData.rebirthData.count + 1)
			{
				data.status = (int)EduObjectHandler.HouseStatus.open;
			} else {
				data.status = (int)EduObjectHandler.HouseStatus.locked;
			}
		}

		unlockingHouse();

		saveHouse();
	}

	void saveHouse()
	{
		this.addCacheData("house");
	}

	#endregion
	#endregion

	#region HumanGrow
	public HumanData humanData
	{
		get { return DataHandler<HumanDataHandler>.Instance.humanData; }
	}

	public HumanConfig humanConfig
	{
		get { return DataHandler<HumanDataHandler>.Instance.humanConfig; }
	}

	public HumanUIData humanUIData;

	/// <summary>
	/// Creates the UI data, the locus pool and the extra-count multiplier with base 0. That
	/// multiplier must exist before the event task timer applies its eventTask entry.
	/// </summary>
	void startHuman()
	{
		humanUIData = new HumanUIData(humanData, this);

		_humanLocusDataStack = new Stack<HumanLocusData>();

		humanExtraCountMulObj = new MultiplyObjectByInt(0, (int)EduObjectHandler.CommonObject.countMuti);
	}

	void updateHuman(float dt)
	{

	}

	void stopHuman()
	{
		_humanLocusDataStack.Clear();
		_humanLocusDataStack = null;

		humanUIData = null;
	}

    Stack<HumanLocusData> _humanLocusDataStack;

	#region HumanLife

	public MultiplyObjectByInt humanExtraCountMulObj;

	public bool humanExplosion;
	#endregion

	/// <summary>
	/// Offline gold = human output × (1 / speed) × multipleOutput × open houses ×
	/// disasterOutputAddition × (summed output of disasters with count &gt; 0 ÷ their summed count)
	/// × time / 5. Zero houses, a zero count and a near-zero output sum are each replaced by 1.
	/// Example: output 10, speed 2, multiple 3, 2 houses, addition 1.5, output sum 4, count 2 and
	/// time 600 give 10800.
	/// </summary>
	public double getOfflineOutputByTime(int time)
	{

        int unlockHouses = 0;
        foreach (HouseData house in houseDatas) {
            if (house.status == (int)EduObjectHandler.HouseStatus.open) {
                unlockHouses++;
            }
        }
        if (unlockHouses == 0) {
            unlockHouses = 1;
        }

        int disasterCount = 0;
        float disasterOutputSum = 0;
        foreach (DisasterData dd in disasterDatas)
        {
            if (dd.count == 0) continue;
            disasterOutputSum += dd.output;
            disasterCount += dd.count;
        }
        if (FloatConvert.isZero(disasterOutputSum)) {
            disasterOutputSum = 1;
        }
        if (disasterCount == 0) {
            disasterCount = 1;
        }

        double offline = humanData.output * ((1.0 / humanData.speed)) * multipleOutput *
            unlockHouses * disasterOutputAddition * disasterOutputSum / disasterCount * time / 5f;

        return offline;
	}
	void saveHuman()
	{
		this.addCacheData("human");
	}

	public void upgradeHumanOutput()
	{
		customUpgradeHumanOutput(1);
	}

	public void upgradeHumanSpeed()
	{
		customUpgradeHumanSpeed(1);
	}

	public void upgradeHumanExtraCount()
	{
		customUpgradeHumanExtraCount(1);
	}

	/// <summary>
	/// The three upgrades share the save and stat steps. Output and extra count also schedule a
	/// login notification when notifications are allowed, while speed raises upgradeHumanSpeedEvent
	/// instead.
	/// </summary>
	public void customUpgradeHumanOutput(int level)
	{
		humanData.upgradeOutput(level);

		if (SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
		{
			SingletonData<NotificationManager>.Instance.ScheduleLogin();
		}

		saveHuman();

		statUpgradeHuman();
	}

	public void customUpgradeHumanSpeed(int level)
	{
		humanData.upgradeSpeed(level);
		if (upgradeHumanSpeedEvent != null)
			upgradeHumanSpeedEvent();
		saveHuman();

		statUpgradeHuman();
	}

	public void customUpgradeHumanExtraCount(int level)
	{
		humanData.upgradeExtraCount(level);

		if (SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
		{
			SingletonData<NotificationManager>.Instance.ScheduleLogin();
		}

		saveHuman();
		statUpgradeHuman();

	}

	/// <summary>
	/// Small object pool: pop reuses a pushed instance when one is available and otherwise
	/// allocates a new one; instances are not reset here on the way back in.
	/// </summary>
	public HumanLocusData popHumanLocusData()
	{
		if (_humanLocusDataStack.Count == 0)
		{
			return new HumanLocusData();
		}
		return _humanLocusDataStack.Pop();
	}

	public void pushHumanLocusData(HumanLocusData locusData)
	{
		_humanLocusDataStack.Push(locusData);
	}


	#endregion

	#region Offline
    public int offlineMaxTime { get { return DataHandler<OfflineDataHandler>.Instance.offlineConfig.maxTime; } }
	public int offlineMinTime { get { return DataHandler<OfflineDataHandler>.Instance.offlineConfig.minTime; } }

	/// <summary>
	/// Factor applied to offline gold, read from offlineCF at start.
	/// </summary>
	public float offlineRate;

	public void startOffline()
	{
		offlineRate = DataHandler<OfflineDataHandler>.Instance.offlineConfig.offlineCF;
	}

	public void stopOffline()
	{

	}

	/// <summary>
	/// The duration is set to zero and the event module queued before any reward is worked out, so
	/// the same offline period is not paid twice. Both the reward popup and the house refill get
	/// the full duration.
	/// </summary>
	void checkPopupOffline()
	{
		int time = currentEventData.offlineDuration;
		if (time <= 0) return;
		
		this.addCacheData("event");

		currentEventData.offlineDuration = 0;

        checkPopupOfflineReward(time);
		checkProduceManyHuman(time);
	}

	/// <summary>
	/// The time is capped at offlineMaxTime; with a max of 28800, a duration of 50000 is paid as
	/// 28800. Nothing is stored when the base output is not positive, and the popup is queued only
	/// when the capped time reaches offlineMinTime. No gold is added here: the raw and rate-scaled
	/// amounts are left on OfflineDataHandler, with the gold key, for the popup.
	/// </summary>
	void checkPopupOfflineReward(int time)
	{
		int t = Mathf.Min(time, offlineMaxTime);

		double offlineAddGoldMultiple = getOfflineOutputByTime(t);

		double offlineAddGold = offlineAddGoldMultiple * offlineRate;
		UnityEngine.Debug.LogFormat("EventDataHandler.checkPopupOffline:time.{0}, t.{1}, c.{2}, event:{3}", time, t, offlineAddGoldMultiple, currentEventData.config.Key);

        if (offlineAddGoldMultiple <= 0) return;

		if (t >= offlineMinTime)
		{
            DataHandler<OfflineDataHandler>.Instance.originOfflineAddGold = offlineAddGoldMultiple;
			DataHandler<OfflineDataHandler>.Instance.offlineAddGold = offlineAddGold;
            DataHandler<OfflineDataHandler>.Instance.resourceGoldKey = currentEventData.goldKey;

            SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.OfflineRewardNode);
		}
	}

	/// <summary>
	/// Reward for the maximum offline time, scaled by offlineRate and, when ads are removed, also
	/// by the config adsRate.
	/// </summary>
	public double getMaxOfflineReward()
	{
		int t = offlineMaxTime;
		double offlineAddGoldMultiple = getOfflineOutputByTime(t);

		double offlineAddGold = offlineAddGoldMultiple * offlineRate;
		if (DataHandler<ShopDataHandler>.Instance.adsRemoved) {
			offlineAddGold *= DataHandler<OfflineDataHandler>.Instance.offlineConfig.adsRate;
		}

		return offlineAddGold;
	}

	/// <summary>
	/// Durations under 180 flag nothing; otherwise each open house is marked to produce many
	/// humans.
	/// </summary>
	void checkProduceManyHuman(int time)
	{
		if (time < 180) return;

		foreach (var house in houseDatas)
		{
			if (house.status == (int)EduObjectHandler.HouseStatus.open)
			{
				house.needProduceManyHuman = true;
			}
		}
	}

	#endregion

	#region DisasterSkill
	public List<EduPauseTimeData> eduPauseTimeDatas = new List<EduPauseTimeData>();

	/// <summary>
	/// One pause entry for human explosion, one for the space skill and one per disaster, rebuilt
	/// on every preload.
	/// </summary>
	public void startPauseTimeData()
	{
		eduPauseTimeDatas.Clear();

		//人口爆发
		EduPauseTimeData humanData = new EduPauseTimeData();
		humanData.type = EduPauseTimeType.HumanExplosion;
		eduPauseTimeDatas.Add(humanData);

		//空投
		EduPauseTimeData spaceData = new EduPauseTimeData();
		spaceData.type = EduPauseTimeType.SpaceSkill;
		eduPauseTimeDatas.Add(spaceData);

		//灾难自动
		foreach (var d in disasterDatas)
		{
			EduPauseTimeData disasterData = new EduPauseTimeData();
			disasterData.type = EduPauseTimeType.DisasterAutoSkill;
			disasterData.disasterData = d;
			eduPauseTimeDatas.Add(disasterData);
		}

	}

	/// <summary>
	/// true pauses every entry and false restores every entry; ad completion uses the restore
	/// branch.
	/// </summary>
	public void pauseMultipTime(bool pauseStatus)
	{
		if (pauseStatus)
		{
			foreach (var data in eduPauseTimeDatas)
			{
				data.pauseTimeEvent();
			}
			
		}
		else
		{
			foreach (var data in eduPauseTimeDatas)
			{
				data.restoreTimeEvent();
			}
		}
	}

	public void stopPauseTimeData()
	{
		eduPauseTimeDatas.Clear();
	}
	#endregion

	#region Rank
	public bool unlockRank { get; private set; }

    /// <summary>
    /// Fixed threshold of 40, used by canPopupRank.
    /// </summary>
    public int canPopupRankLevel
    {
        get {
            return 40;
        }
    }

    /// <summary>
    /// Only the event with id 0 can block the popup. If it has rebirth data, its rebirth maxLevel
    /// must be at least 40; otherwise the user level must be at least 40. Every other event returns
    /// true.
    /// </summary>
    public bool canPopupRank
    {
        get {
            bool result = true;

            int popupLevel = canPopupRankLevel;

            if (currentEventData.containsRebirth) {
                if (currentEventData.id == 0 && currentEventData.rebirthData.maxLevel < popupLevel) {
                    result = false;
                }
            } else {
                if (currentEventData.id == 0 && userData.userLevel < popupLevel) {
                    result = false;
                }
            }

            return result;
        }
    }

	public event OnCustomAction unlockRankAction;

	/// <summary>
	/// Rank data for the current event id is looked up in both the week and the day table, so both
	/// must contain that id.
	/// </summary>
	void startRank()
	{
		weekRankData = DataHandler<RankDataHandler>.Instance.weekRankDatas[currentEventData.id];
		dayRankData = DataHandler<RankDataHandler>.Instance.dayRankDatas[currentEventData.id];


		unlockRank = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("rank", null, false);
	}

	void stopRank()
	{
		unlockRankAction = null;
	}


	/// <summary>
	/// Each kill adds 1 to both the weekly and the daily human count.
	/// </summary>
	void statRankHumanCount()
	{
		weekRankData.setHumanCount(1);
		dayRankData.setHumanCount(1);
		saveRank();
	}
	public RankData weekRankData;
	public RankData dayRankData;

    /// <summary>
    /// Copies the display name into the rank data of every event and marks each one dirty so it is
    /// written again.
    /// </summary>
    public void updateRankDataName()
    {
        string name = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;

        foreach (var data in DataHandler<RankDataHandler>.Instance.weekRankDatas) {
            data.Value.bmobRank.name = name;
            data.Value.writeRankDirty = true;
        }

        foreach (var data in DataHandler<RankDataHandler>.Instance.dayRankDatas) {
            data.Value.bmobRank.name = name;
            data.Value.writeRankDirty = true;
        }
    }

	public void saveRank()
	{
		this.addCacheData("rank");
	}

	#endregion

	#region Resource

    #region Gold
    public int currentGoldKey
    {
        get { return currentEventData.goldKey; }
    }

    public string currentGoldObjectKey
    {
        get { return currentEventData.goldObjectKey; }
    }

    /// <summary>
    /// Gold held by the resource handler under the current event's gold key, as opposed to
    /// getTotalGold, which is the display counter.
    /// </summary>
    public double getRealGold
    {
        get {
            ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(currentGoldKey);
            return resourceData.count;
        }
    }

    /// <summary>
    /// Gem balance minus the gem last granted by rebirth: a balance of 500 with eventReGem 120
    /// reads as 380.
    /// </summary>
    public double getTotalGem
    {
        get {
            ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)EduObjectHandler.CommonObject.resourceGem);
            return resourceData.count - DataHandler<EventDataHandler>.Instance.eventReGem;
        }
    }

    public double getTotalDisasterSkillLvUpPiece
    {
        get {
            ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)EduObjectHandler.CommonObject.resourceDSLP);
            return resourceData.count;
        }
    }

    #endregion

	/// <summary>
	/// Display counter for gold. It starts at the real gold, grows through addUIGold and shrinks
	/// with costGold; addGold with updateReal false leaves it behind the real amount.
	/// </summary>
	public double getTotalGold;

	public MultiplyObjectByFloat outputMultipleObject;
	public MultiplyObjectByFloat speedMultipleObject;

	public float baseMultipleOutput
	{
		get {
			return outputMultipleObject.result;
		}
	}

	public float baseMultipleSpeed
	{
		get {
			return speedMultipleObject.result;
		}
	}

	public float multipleGold
	{
		get; private set;
	}

	/// <summary>
	/// The setter raises multipleOutputEvent only when the assigned value differs from the stored
	/// one.
	/// </summary>
	float _multipleOutput;
	public float multipleOutput
	{
		get
		{
			return _multipleOutput;
		}
		private set
		{
			if (_multipleOutput == value)
				return;

			_multipleOutput = value;
			if (multipleOutputEvent != null)
				multipleOutputEvent();
		}
	}

	public float multipleSpeed
	{
		get; private set;
	}

    /// <summary>
    /// The four adProp timers are looked up by their EventResourceMultipleType key, so they exist
    /// only after startResource.
    /// </summary>
    public ResourceMultipleData multipleOutputData { 
		get { 
			return _multipleDatas[(int)EduObjectHandler.EventResourceMultipleType.output]; 
		} 
	}

    public ResourceMultipleData multipleSpeedupData { 
		get { 
			return _multipleDatas[(int)EduObjectHandler.EventResourceMultipleType.speedup]; 
		} 
	}

    public ResourceMultipleData multipleHumanExplosionData { 
		get { 
			return _multipleDatas[(int)EduObjectHandler.EventResourceMultipleType.humanExplosion]; 
		} 
	}

    public ResourceMultipleData multipleSpaceSkillData { 
		get { 
			return _multipleDatas[(int)EduObjectHandler.EventResourceMultipleType.spaceSkill]; 
		} 
	}

    Dictionary<int, ResourceMultipleData> _multipleDatas;

	/// <summary>
	/// Resource ids whose change must be announced through changeResourceEvent on the next
	/// updateResource.
	/// </summary>
	Dictionary<int, int> _saveCacheResourceEvents;

	void startResource()
	{
		_saveCacheResourceEvents = new Dictionary<int, int>();

		// The output multiplier starts from the event config's Extra; speed starts at 1.
		outputMultipleObject = new MultiplyObjectByFloat(currentEventData.config.Extra, (int)EduObjectHandler.CommonObject.resource);

		speedMultipleObject = new MultiplyObjectByFloat(1f, (int)EduObjectHandler.CommonObject.resource);

		_multipleDatas = new Dictionary<int, ResourceMultipleData>();

		multipleOutput = baseMultipleOutput;
		multipleSpeed = baseMultipleSpeed;
		multipleGold = 1f;

		// The four adProp timers are rebuilt from the saved AdPropDataHandler values. Output and
		// speedup restore their multiple, while human explosion and space skill get an upper limit
		// from their config's getMaxDuration.
		ResourceMultipleData output = new ResourceMultipleData();
		output.module = "adProp";
		output.type = (int)EduObjectHandler.EventResourceMultipleType.output;
		output.setExpireTime(DataHandler<AdPropDataHandler>.Instance.goldMultipleExpiredTime);
        output.multiple = DataHandler<AdPropDataHandler>.Instance.goldMultiple;
		_multipleDatas[output.type] = output;

		ResourceMultipleData speedup = new ResourceMultipleData();
		speedup.module = "adProp";
		speedup.type = (int)EduObjectHandler.EventResourceMultipleType.speedup;
		speedup.setExpireTime(DataHandler<AdPropDataHandler>.Instance.speedupMultipleExpiredTime);
        speedup.multiple = DataHandler<AdPropDataHandler>.Instance.speedupMultiple;
		_multipleDatas[speedup.type] = speedup;

		ResourceMultipleData humanExplosion = new ResourceMultipleData();
		humanExplosion.module = "adProp";
		humanExplosion.type = (int)EduObjectHandler.EventResourceMultipleType.humanExplosion;
        humanExplosion.setExpireTime(DataHandler<AdPropDataHandler>.Instance.humanExplosionExpiredTime);
		humanExplosion.remainUpperLimitTime = humanExplosionConfig.getMaxDuration();
		_multipleDatas[humanExplosion.type] = humanExplosion;

		ResourceMultipleData spaceSkill = new ResourceMultipleData();
		spaceSkill.module = "adProp";
		spaceSkill.type = (int)EduObjectHandler.EventResourceMultipleType.spaceSkill;
        spaceSkill.setExpireTime(DataHandler<AdPropDataHandler>.Instance.spaceSkillExpiredTime);
		spaceSkill.remainUpperLimitTime = spaceSkillConfig.getMaxDuration();
		_multipleDatas[spaceSkill.type] = spaceSkill;


		// All four timers share onExpireChange, onExpireOver and handleExpire and join
		// resourceMultipleDatas, so startResourceMultiple must have run.
		foreach (var multipleData in _multipleDatas)
		{
			multipleData.Value.onExpireChange += onExpireChange;
			multipleData.Value.onExpireOver += onExpireOver;
			multipleData.Value.onExpireHandle += handleExpire;
            resourceMultipleDatas.Add(multipleData.Value);
		}

		getTotalGold = getRealGold;
	}

	void startResourceOver()
	{
		// One pass with dt 0, so the multipliers and pending resource events are current before
		// the first frame.
		updateResource(0);
	}

	/// <summary>
	/// Rebuilt from scratch every frame: the base values from the multiplier objects times the
	/// output and speedup timer multiples. Base output 2 and an output timer multiple of 3 give 6.
	/// A speed that FloatConvert.isAbsZero treats as zero falls back to 1, and multipleGold is
	/// reset to 1.
	/// </summary>
	void updateResource(float dt)
	{
		multipleOutput = baseMultipleOutput;
		multipleSpeed = baseMultipleSpeed;
		multipleGold = 1f;
		foreach (var multipleData in _multipleDatas)
		{
			if (multipleData.Value.type == (int)EduObjectHandler.EventResourceMultipleType.output)
			{
				multipleOutput *= multipleData.Value.multiple;
			}
			else if (multipleData.Value.type == (int)EduObjectHandler.EventResourceMultipleType.speedup)
			{
				multipleSpeed *= multipleData.Value.multiple;
			}
		}
		if (FloatConvert.isAbsZero(multipleSpeed))
		{
			multipleSpeed = 1f;
		}

		updateCacheResource(dt);
	}

	/// <summary>
	/// Each pending resource id is announced once. When nobody is listening, the pending set is
	/// kept until a listener appears.
	/// </summary>
	void updateCacheResource(float dt)
	{
		if (_saveCacheResourceEvents.Count == 0)
		{
			return;
		}

		if (changeResourceEvent == null) return;

		foreach (var kv in _saveCacheResourceEvents)
		{
			changeResourceEvent(kv.Key);
		}

		_saveCacheResourceEvents.Clear();
	}

    /// <summary>
    /// Asks every adProp timer to raise its remaining-time update.
    /// </summary>
    public void updateResourceStatus()
    {
        foreach (var multipleData in _multipleDatas)
        {
            multipleData.Value.updateRemainTimeEvent();
        }
    }

	void addCacheResourceEvent(int module)
	{
		_saveCacheResourceEvents[module] = 1;
	}

	public void addUIGold(double count)
	{
		getTotalGold += count;

		addCacheResourceEvent((int)EduObjectHandler.CommonObject.resourceGold);
	}

	/// <summary>
	/// The exp is based on the unmultiplied count, because addGold applies multipleGold to its own
	/// copy of the parameter.
	/// </summary>
	public void outputAddGold(double count, bool multiple = false, bool updateReal = true)
	{
		addGold(count, currentGoldKey, multiple, updateReal);

        double exp = getGoldExp(count);
		addExp(exp);
	}

    #region Gold

	public void addGold(double count, bool multiple = false, bool updateReal = true)
	{
		addGold(count, currentGoldKey, multiple, updateReal);
	}

	/// <summary>
	/// Adds to the cached resource of the given gold key, optionally scaled by multipleGold. When
	/// updateReal is true it also adds to the display counter. It then adds to the tracking sum and
	/// queues the resource save together with a gold change announcement.
	/// </summary>
	public void addGold(double count, int goldKey, bool multiple = false, bool updateReal = true)
	{
		if (multiple == true)
		{
			count *= multipleGold;
		}

		var r = DataHandler<ResourceDataHandler>.Instance.GetCacheData(goldKey);
		r.ReloadCount(r.count + count);
		
		if (updateReal == true)
		{
			addUIGold(count);
		}

		addTTrackerGetGold(count);
        saveResource((int)EduObjectHandler.CommonObject.resourceGold);
	}

    /// <summary>
    /// The balance never goes below zero and the result is always NO_ERROR; affordability is
    /// checked separately through checkGoldEnough. A cost of 150 against 100 leaves 0. The gem and
    /// skill piece versions below clamp the same way.
    /// </summary>
    public ServerErrorCode costGold(double count)
    {
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(currentGoldKey);
        resourceData.ReloadCount(Mathd.Max(resourceData.count - count, 0));
        getTotalGold = Mathd.Max(getTotalGold - count, 0);
        
        saveResource((int)EduObjectHandler.CommonObject.resourceGold);

        return ServerErrorCode.NO_ERROR;
    }

    #endregion

    #region Gem

    /// <summary>
    /// A negative count acts as a deduction and is still clamped at zero.
    /// </summary>
    public void addGem(double count)
    {
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)EduObjectHandler.CommonObject.resourceGem);

        resourceData.ReloadCount(Mathd.Max(resourceData.count + count, 0));

        saveResource((int)EduObjectHandler.CommonObject.resourceGem);
	}

    public ServerErrorCode costGem(double count)
    {
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)EduObjectHandler.CommonObject.resourceGem);
        resourceData.ReloadCount(Mathd.Max(resourceData.count - count, 0));

        saveResource((int)EduObjectHandler.CommonObject.resourceGem);

        return ServerErrorCode.NO_ERROR;
    }
    #endregion

    #region DisasterSkillLvUpPiece

    public void addDisasterSkillLvUpPiece(double count)
    {
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)EduObjectHandler.CommonObject.resourceDSLP);

        resourceData.ReloadCount(Mathd.Max(resourceData.count + count, 0));

        saveResource((int)EduObjectHandler.CommonObject.resourceDSLP);
	}

	public ServerErrorCode costDisasterSkillLvUpPiece(double count)
    {
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)EduObjectHandler.CommonObject.resourceDSLP);
        resourceData.ReloadCount(Mathd.Max(resourceData.count - count, 0));

        saveResource((int)EduObjectHandler.CommonObject.resourceDSLP);

        return ServerErrorCode.NO_ERROR;
    }

    #endregion

    public bool checkGoldEnough(double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.CheckEnough(currentGoldKey, cost);
    }

    public double getGoldLackCount(double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.GetLackCount(currentGoldKey, cost);
    }

    public bool checkGemEnough(double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.CheckEnough((int)EduObjectHandler.CommonObject.resourceGem, cost);
    }

    public double getGemLackCount(double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.GetLackCount((int)EduObjectHandler.CommonObject.resourceGem, cost);
    }

    public bool checkDisasterSkillLvUpPieceEnough(double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.CheckEnough((int)EduObjectHandler.CommonObject.resourceDSLP, cost);
    }

    public double getDisasterSkillLvUpPieceLackCount(double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.GetLackCount((int)EduObjectHandler.CommonObject.resourceDSLP, cost);
    }

	/// <summary>
	/// Queues the resource module save and a change announcement for that resource id.
	/// </summary>
	public void saveResource(int id)
	{
		this.addCacheData("resource");
        addCacheResourceEvent(id);
	}

	#region Multiple

	void onExpireChange(ResourceMultipleData data)
	{
		handleExpire(data, false);
	}

	/// <summary>
	/// After the common handling, space skill and human explosion expiry also mark their ad prop UI
	/// entries as over.
	/// </summary>
	void onExpireOver(ResourceMultipleData data)
	{
		handleExpire(data, false);

		if (data.type == (int)EduObjectHandler.EventResourceMultipleType.spaceSkill)
		{
			//空投
			setAdPropOverStatus(spaceSkillConfig);
		}
		else if (data.type == (int)EduObjectHandler.EventResourceMultipleType.humanExplosion)
		{
			//人口爆发
			setAdPropOverStatus(humanExplosionConfig);
		}
	}

	/// <summary>
	/// Runs on every change, over and handle callback of the four adProp timers. The persistence
	/// and flag steps run before the expireChanged check, so a live space skill timer raises
	/// triggerSpaceSkill with its remaining time on each call, while the UI events wait for a real
	/// change or force.
	/// </summary>
	void handleExpire(ResourceMultipleData data, bool force = false)
	{
		//数据改变
		if (data.isExpired == true)
		{
			//过期
			if (data.module == "adProp")
			{
				//广告道具
				if (data.type == (int)EduObjectHandler.EventResourceMultipleType.humanExplosion)
				{
					//人口爆发
					humanExplosion = false;
				}
				else if (data.type == (int)EduObjectHandler.EventResourceMultipleType.spaceSkill)
				{
					//空投
					stopSpaceSkill();
				}
			}
		}
		else
		{
			//剩余
			if (data.module == "adProp")
			{
				//广告道具
				if (data.type == (int)EduObjectHandler.EventResourceMultipleType.output)
				{
					//产出
					DataHandler<AdPropDataHandler>.Instance.goldMultipleExpiredTime = data.expireTime;
					DataHandler<AdPropDataHandler>.Instance.goldMultiple = data.multiple;
				}
				else if (data.type == (int)EduObjectHandler.EventResourceMultipleType.speedup)
				{
					//速度
					DataHandler<AdPropDataHandler>.Instance.speedupMultipleExpiredTime = data.expireTime;
					DataHandler<AdPropDataHandler>.Instance.speedupMultiple = data.multiple;
				}
				else if (data.type == (int)EduObjectHandler.EventResourceMultipleType.humanExplosion)
				{
					//人口爆发
					DataHandler<AdPropDataHandler>.Instance.humanExplosionExpiredTime = data.expireTime;
					humanExplosion = true;
				}
				else if (data.type == (int)EduObjectHandler.EventResourceMultipleType.spaceSkill)
				{
					//空投
					DataHandler<AdPropDataHandler>.Instance.spaceSkillExpiredTime = data.expireTime;
					triggerSpaceSkill((float)multipleSpaceSkillData.remainTime);
				}
			}
		}

		//单机模式,不选择是否刷新界面,在update时要用
		if (data.expireChanged == false && !force)
		{
			return;
		}

		if (data.isExpired)
		{
			if (expireOverEvent != null)
				expireOverEvent(data);
		} else {
			// expireChangeEvent is limited to adProp timers; expireOverEvent fires for any module.
			if (data.module == "adProp")
			{
				if (expireChangeEvent != null)
					expireChangeEvent(data);
			}
		}
	}

	/// <summary>
	/// Returns 1 while human explosion is expired; otherwise returns the config's extra for the
	/// remaining duration, floored at 0.
	/// </summary>
	public float getMultipleHumanExplosion()
	{
		if (multipleHumanExplosionData.isExpired)
		{
			return 1;
		}
		else
		{
			float duration = Mathf.Max((float)multipleHumanExplosionData.remainTime, 0);
			return humanExplosionConfig.getDurationExtra(duration);
		}
	}
	#endregion
    /// <summary>
    /// Shared list of the timers the session ticks: the adProp, ad tap house, disaster ad, event
    /// rebirth and event task timers are added during preload.
    /// </summary>
    public ExtendList<ResourceMultipleData> resourceMultipleDatas { get; private set; }
    void startResourceMultiple()
    {
        resourceMultipleDatas = new ExtendList<ResourceMultipleData>();
    }
    void stopResourceMultiple()
    {
        resourceMultipleDatas.Clear();
        resourceMultipleDatas = null;
    }
	void preloadResourceMultipleOver()
	{
        foreach (var data in resourceMultipleDatas.ToArray)
		{
			data.preloadOver();
		}
	}
	void updateResourceMultiple(float dt)
	{
        foreach (var data in resourceMultipleDatas.ToArray)
		{
			data.update(dt);
		}
	}

    void refreshResourceMultipleExpireTime(bool focusStatus)
    {
        foreach (var data in resourceMultipleDatas.ToArray)
		{
            data.refreshExpireTime(focusStatus);
		}
    }
    #endregion

	#region Earn
	/// <summary>
	/// addTime is written before getMaxDuration is called to set the timer's new upper limit; the
	/// space skill version below follows the same order.
	/// </summary>
	void updateHumanExplosionMultipleData()
	{
		humanExplosionConfig.addTime = earnData.addHumanExplosionTime;
		multipleHumanExplosionData.remainUpperLimitTime = humanExplosionConfig.getMaxDuration();
	}

	void updateSpaceSkillMultipData()
	{
		spaceSkillConfig.addTime = earnData.getAddTimeBySpaceSkill(spaceConfig.skill.id);
		multipleSpaceSkillData.remainUpperLimitTime = spaceSkillConfig.getMaxDuration();
	}
    #endregion

	#region Reward
	public void claimRewardId(int rewardId)
	{
		claimRewardIdByParamters(rewardId, ClaimRewardParameters.Default);
	}

	public void claimRewardIdByParamters(int rewardId, ClaimRewardParameters parameters)
	{
		var list = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId);
		claimRewardListByParameters(list, parameters);
	}

	public void claimRewardList(List<ObjectKeyCount> list)
	{
		claimRewardListByParameters(list, ClaimRewardParameters.Default);
	}

	public void claimRewardListByParameters(List<ObjectKeyCount> list, ClaimRewardParameters parameters)
	{
		foreach (var item in list)
		{
			claimRewardByParameters(item, parameters);
		}
	}

	public void claimReward(ObjectKeyCount item)
	{
		claimRewardByParameters(item, ClaimRewardParameters.Default);
	}

	/// <summary>
	/// Only resource-type objects with the keys resourceGold, resourceExp and resourceGem are
	/// granted; other keys and types are skipped. Gold follows parameters.multiple and always
	/// updates the display counter.
	/// </summary>
	public void claimRewardByParameters(ObjectKeyCount item, ClaimRewardParameters parameters)
	{
		string rewardType = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key).Type;

		if (rewardType == "resource")
		{
			if (item.Key == "resourceGold")
			{
				addGold(item.Count, parameters.multiple, true);
			}
			else if (item.Key == "resourceExp")
			{
				addExp(item.Count);
			}
			else if (item.Key == "resourceGem")
			{
				addGem(item.Count);
			}
		}
	}

    /// <summary>
    /// Counts the purchase, grants the reward list and queues the shop save, then sums the gem
    /// items of the same list, which is used only for the tracking log.
    /// </summary>
    public void claimShopProductReward(ShopProductConfig productConfig)
    {
        var data = DataHandler<ShopDataHandler>.Instance.shopProductDatas[productConfig.ProductId];
        data.currentCount += 1;

        claimRewardIdByParamters(productConfig.RewardId, default(ClaimRewardParameters));

        addCacheData("shop");

        double gemReward = 0;
        var list = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(productConfig.RewardId);
        foreach (var item in list)
        {
            string rewardType = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key).Type;
            if (rewardType == "resource" && item.Key == "resourceGem") {
                gemReward += item.Count;
            }
        }
        if (gemReward > 0) {
            TTrackerSDKManager.Instance.LogGetItem(userData.userLevel, "gem", "gem", "商店购买", (int)gemReward);
        }
    }
	#endregion

	#region Sign
	public SignGroupData signGroup
	{
		get { return DataHandler<SignDataHandler>.Instance.signGroup; }
	}

	public event OnSignAction claimSignAction;

	public SignData canClaimSignData
	{
		get { return signGroup.canClaimData; }
	}

	public bool canClaimSign
	{
		get { return signGroup.canClaim; }
	}

	void startSign()
	{
		
	}

	void stopSign()
	{
		claimSignAction = null;
	}

	/// <summary>
	/// A refused claim returns false and grants nothing. An ad claim scales the gem by
	/// config.adsRate before both the grant and the log.
	/// </summary>
	public bool claimSignReward(SignData signData, bool byAd = false)
	{
		if (signData.claimReward() == false)
			return false;

		double gem = signData.config.gem * (byAd ? signGroup.config.adsRate : 1);
		addGem(gem);
        TTrackerSDKManager.Instance.LogGetItem(userData.userLevel, "gem", "gem", "每日签到", (int)gem);
		if (claimSignAction != null)
			claimSignAction(signData);

		saveSign();

		return true;

	}

	void saveSign()
	{
		this.addCacheData("sign");
	}
	#endregion

	#region Space
	public SpaceConfig spaceConfig
	{
		get { return DataHandler<SpaceDataHandler>.Instance.spaceConfig; }
	}

	public void triggerSpaceSkill(float duration)
	{
		if (triggerSpaceSkillEvent != null)
			triggerSpaceSkillEvent(duration);
	}

	public void stopSpaceSkill()
	{
		if (stopSpaceSkillEvent != null)
			stopSpaceSkillEvent();

	}

	#endregion

	#region Stat
	/// <summary>
	/// One kill fans out to the task, rank, trial (twice: overall and per disaster) and honor
	/// stats.
	/// </summary>
	public void statKillHuman(int disasterId)
	{
		statKillHumanTask();
		statRankHumanCount();
        statKillHumanTrial();
        statDisasterKillHumanTrial(disasterId);
		statKillHumanHonor();
	}

	public void statUseDisasterSkill(int disasterId)
	{
		statUseDisasterSkillTask();
        statUseDisasterSkillTrial(disasterId);
	}

	/// <summary>
	/// Count upgrades feed the disaster count honor, every other key feeds the per-disaster trial
	/// stat, and all of them feed the task stat.
	/// </summary>
	public void statUpgradeDisaster(int disasterId, string key)
	{
		statUpgradeDisasterTask();

		if (key != "count") {
		    statUpgradeDisasterTrial(disasterId);
		} else {
			statDisasterCountHonor();
		}
	}

	public void statUpgradeHuman()
	{
		statUpgradeHumanTask();
		statUpgradeHumanHonor();
        statUpgradeHumanTrial();
	}
	#endregion

	#region Task
	public TaskGroupData taskGroup
	{
		get { return DataHandler<TaskDataHandler>.Instance.taskGroup; }
	}

	public bool canClaimTask
	{
		get { return taskGroup.canClaim; }
	}

    public bool unlockSignTask { get; private set; }
	public event OnTaskAction claimTaskAction;

	public void startTask()
	{
        unlockSignTask = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("signTask", null, false);
	}

	public void stopTask()
	{
		claimTaskAction = null;
	}

	public void statKillHumanTask()
	{
		statTask((int)EduObjectHandler.TaskType.killHuman);
	}

	public void statUseDisasterSkillTask()
	{
		statTask((int)EduObjectHandler.TaskType.useDisasterSkill);
	}

	public void statUpgradeHumanTask()
	{
		statTask((int)EduObjectHandler.TaskType.upgradeHuman);
	}

	public void statUpgradeDisasterTask()
	{
		statTask((int)EduObjectHandler.TaskType.upgradeDisaster);
	}

	public void statWatchAdsTask()
	{
		statTask((int)EduObjectHandler.TaskType.watchAds);
	}

	/// <summary>
	/// Task stats are dropped while signTask is locked.
	/// </summary>
	public void statTask(int type)
	{
        if (!unlockSignTask) return;

		taskGroup.statCount(type);
		saveTask();
	}

	/// <summary>
	/// A refused claim returns false; otherwise checkNextExtra runs after the grant and before the
	/// task save.
	/// </summary>
	public bool claimTaskReward(TaskData taskData)
	{
		if (taskData.claimReward() == false)
			return false;

		addGem(taskData.config.gem);
        TTrackerSDKManager.Instance.LogGetItem(userData.userLevel, "gem", "gem", "每日任务", (int)taskData.config.gem);
		if (claimTaskAction != null)
			claimTaskAction(taskData);

		taskGroup.checkNextExtra();
		saveTask();

		return true;
	}

	void saveTask()
	{
		this.addCacheData("task");
	}
	#endregion

    #region Trial
    public TrialGroupData trialGroup
    {
        get {
            return DataHandler<TrialDataHandler>.Instance.trialGroup;
        }
    }
    public event OnTrialAction completeTrialAction;

    /// <summary>
    /// The lists are created and filled before this object becomes the trial listener and before
    /// reloadTrialDataByDirty runs.
    /// </summary>
    public void startTrial()
    {
        _trialOrignDisasters = new List<DisasterData>();
        _trialDisasters = new List<DisasterData>();
        updateTrialDisaster();

        trialGroup.listener = this;
        trialGroup.reloadTrialDataByDirty();

        trialGroup.onTrialGroupStatEvent += onTrialStatEvent;
        trialGroup.onTrialCompleteEvent += onTrialCompleteEvent;

        saveTrial();
    }

    public void stopTrial()
    {
        trialGroup.onTrialGroupStatEvent -= onTrialStatEvent;
        trialGroup.onTrialCompleteEvent -= onTrialCompleteEvent;
        completeTrialAction = null;
        trialGroup.listener = null;
    }

    #region Stat
    public void statKillHumanTrial()
    {
        statTrial((int)EduObjectHandler.TrialType.killHuman, TrialParameters.Default);
    }

    public void statUseDisasterSkillTrial(int disasterId)
    {
        statTrial((int)EduObjectHandler.TrialType.useDisasterSkill, new TrialParameters(1, disasterId));
    }

    public void statDisasterKillHumanTrial(int disasterId)
    {
        statTrial((int)EduObjectHandler.TrialType.disasterKillHuman, new TrialParameters(1, disasterId));
    }

    public void statUserLevelTrial()
    {
        statTrial((int)EduObjectHandler.TrialType.userLevel, new TrialParameters(userData.userLevel, 0));
    }

    public void statUpgradeDisasterTrial(int disasterId)
    {
        statTrial((int)EduObjectHandler.TrialType.upgradeDisaster, new TrialParameters(1, disasterId));
    }

    public void statGoldTrial(double count)
    {
        statTrial((int)EduObjectHandler.TrialType.gold, new TrialParameters(count, 0));
    }

    public void statUnlockHouseTrial(double count)
    {
        statTrial((int)EduObjectHandler.TrialType.unlockHouse, new TrialParameters(count, 0));
    }

    public void statUpgradeHumanTrial()
    {
        statTrial((int)EduObjectHandler.TrialType.upgradeHuman, TrialParameters.Default);
    }

    public void statTrial(int type, TrialParameters parameters)
    {
        trialGroup.statCount(type, parameters);
    }

    void saveTrial()
    {
        this.addCacheData("trial");
    }
    #endregion

    #region Logic
    void onTrialStatEvent(TrialData trialData)
    {
        saveTrial();
    }

    /// <summary>
    /// A completion grants gem, notifies listeners, rechecks unlocks based on trial count, saves,
    /// and finally updates the daily streak honor in non-login mode.
    /// </summary>
    void onTrialCompleteEvent(TrialData trialData)
    {
        addGem(trialData.config.gem);

		TTrackerSDKManager.Instance.LogGetItem(userData.userLevel, "gem", "gem", "试炼任务", (int)trialData.config.gem);

        if (completeTrialAction != null)
            completeTrialAction(trialData);

        DataHandler<UnlockSystemDataHandler>.Instance.checkUnlockSystemByTrialCount(trialGroup.completeCount);

        saveTrial();

        statCompleteTrialHonor();
    }
    #endregion

    #region ITrialGroupListener
    List<DisasterData> _trialOrignDisasters;
    List<DisasterData> _trialDisasters;
    /// <summary>
    /// Only ever adds: a disaster with a non-zero count joins the origin list once and is not
    /// removed here.
    /// </summary>
    void updateTrialDisaster()
    {
        foreach (DisasterData d in disasterDatas)
        {
            if (d.count != 0 && !_trialOrignDisasters.Contains(d))
            {
                _trialOrignDisasters.Add(d);
            }
        }
    }

    int ITrialGroupListener.trialUserLevel()
    {
        return userData.userLevel;
    }

    List<DisasterData> ITrialGroupListener.trialOriginDisasters()
    {
        return _trialOrignDisasters;
    }

    List<DisasterData> ITrialGroupListener.trialDisasters()
    {
        return _trialDisasters;
    }

    double ITrialGroupListener.trialTotalGold()
    {
        return getRealGold;
    }

    /// <summary>
    /// Same formula as getOfflineOutputByTime without the time / 5 factor, so
    /// getOfflineOutputByTime(t) equals this value × t / 5.
    /// </summary>
    double ITrialGroupListener.trialUnitGold()
    {
        int unlockHouses = 0;
        foreach (HouseData house in houseDatas) {
            if (house.status == (int)EduObjectHandler.HouseStatus.open) {
                unlockHouses++;
            }
        }
        if (unlockHouses == 0) {
            unlockHouses = 1;
        }

        int disasterCount = 0;
        float disasterOutputSum = 0;
        foreach (DisasterData dd in disasterDatas)
        {
            if (dd.count == 0) continue;
            disasterOutputSum += dd.output;
            disasterCount += dd.count;
        }
        if (FloatConvert.isZero(disasterOutputSum)) {
            disasterOutputSum = 1;
        }
        if (disasterCount == 0) {
            disasterCount = 1;
        }

        double unit = humanData.output * ((1.0 / humanData.speed)) * multipleOutput *
            unlockHouses * disasterOutputAddition * disasterOutputSum / disasterCount;
        return unit;
    }


    int ITrialGroupListener.trialUnlockHouseCount()
    {
        return unlockHouseCount;
    }
    #endregion

    #endregion

	#region TTracker reporting

    /// <summary>
    /// dt accumulates until it reaches 60. Then the gold gained since the last report is logged if
    /// it is positive, and both sums restart at zero.
    /// </summary>
    public void updateTTracker(float dt)
    {
        _TTrackerDelay += dt;
        if (_TTrackerDelay >= 60) {
            _TTrackerDelay = 0;
            if (_TTrackerGetGold > 0) {
                TTrackerSDKManager.Instance.LogGetCoins(userData.userLevel, "金币", "获得", _TTrackerGetGold, getRealGold);
                _TTrackerGetGold = 0;
            }
        }
    }
    double _TTrackerGetGold = 0;
    double _TTrackerDelay = 0;

    public void addTTrackerGetGold(double addGold)
    {
        _TTrackerGetGold += addGold;
    }

	#endregion

	#region User
	public GameUserData userData
	{
		get { return DataHandler<UserDataHandler>.Instance.GameUserData; }
	}

    /// <summary>
    /// levelupRemainTime measures the NTP time elapsed since this value.
    /// </summary>
    public int levelupTime;

    public int levelupRemainTime
    {
        get {
            return NTPManger.Instance.time - levelupTime;
        }
    }

    void startUser()
    {
        changeLevelEvent += onChangeLevelEvent;
    }

    void stopUser()
    {
        changeLevelEvent -= onChangeLevelEvent;
    }

    public double getNeedExp(int level)
    {
        return userData.getLevelExp(level);
    }

	/// <summary>
	/// Order: add the exp, notify, save, try an automatic level-up, then post the guide
	/// notifications.
	/// </summary>
	public void addExp(double addExp)
	{
		userData.addExp(addExp);

		if (expChangeEvent != null)
			expChangeEvent(addExp);

		saveUser();

		updateLevelByAuto();

        //引导exp
        GuideDataHandler.PostNotificationGuide2();
        GuideDataHandler.PostNotificationGuide3();
	}




    /// <summary>
    /// Requires level popups to be configured and a level to be pending. When the next level is a
    /// multiple of getLevelPopup for the current level and at least 5 has elapsed since
    /// levelupTime, the popup path runs. Otherwise the animated auto level-up returns an amount
    /// that is passed to upgradeLevel. Example: with interval 5 at level 9, 10 % 5 = 0 gives the
    /// popup; at level 10, 11 % 5 = 1 gives the auto path.
    /// </summary>
    public void updateLevelByAuto(bool popup = true)
    {
        if (!userData.Config.containsLevelPopup) {
            return;
        }

        if (!userData.needUpgradeLevel)
        {
            return;
        }

        if ((userData.userLevel + 1) % userData.Config.getLevelPopup(userData.userLevel) == 0 && levelupRemainTime >= 5)
        { 
            mainNode.levelupEvent(popup);
        }
        else
        { 
            double num = mainNode.autoLevelUpAni();
         
            
            upgradeLevel(num);
        }

    }


    /// <summary>
    /// Applies a level only when exp covers the next level's requirement, then announces it, saves
    /// and reports tracking; the level-2 scene tracking fires only in event 0.
    /// </summary>
    public void upgradeLevel(double exp = 0)
    {

        if (userData.exp >= userData.getLevelExp(userData.userLevel + 1))
        {
            int tmpLevel = userData.userLevel;
            userData.addLevel(exp);
            changeLevelEvent(userData.userLevel);

            saveUser();

			GameSDK.ChannelManager.Instance.TrackingEventLevelAchievedEvent(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, userData.userLevel, currentEventData.id);
            TTrackerSDKManager.Instance.LogLevelUp(tmpLevel, 0, "goldExp", userData.userLevel);

            if (currentEventData.id == 0 && userData.userLevel == 2) {
                GameSDK.ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, ScenesXML.levelup_to_2.ToString());
            }
		}
	}

	/// <summary>
	/// Queues the user module and tells listeners that user data changed.
	/// </summary>
	void saveUser()
	{
		this.addCacheData("user");

		changeUserDataEvent();
	}

    /// <summary>
    /// Side effects of a level change, in order: unlock checks, the unlockSystem save, rebirth
    /// level sync, unlocking of the next event, the trial level stat and a guide notification.
    /// </summary>
    void onChangeLevelEvent(int level)
    {
		//解锁系统
		DataHandler<UnlockSystemDataHandler>.Instance.checkUnlockSystemByLevel(level);

		this.addCacheData("unlockSystem");

		updateEventRebirthLevel();

		preloadUnlockingEvent();

        statUserLevelTrial();

        GuideDataHandler.PostNotificationGuide12();
    }

    public void onChangeLevelEventByUI()
    {

    }



    /// <summary>
    /// exp = base(level) × gold × goldExpCF^(level − 1). For example, base 0.1, 100 gold and CF 1.1
    /// at level 3 give 10 × 1.21 = 12.1.
    /// </summary>
    public double getGoldExp(double gold)
    {
		double exp = userData.Config.getBaseGoldExp(userData.userLevel) * gold;

        int level = userData.userLevel;

        return exp * Mathd.Pow(userData.Config.goldExpCF, level-1);
    }



    /// <summary>
    /// gold = levelUpBaseGold × levelUpGoldCF^(level − 1). For example, base 50 and CF 2 at level 4
    /// give 400.
    /// </summary>
    public double getLevelUpGetGold()
    {
        double gold = userData.Config.levelUpBaseGold;

        int level = userData.userLevel;

        return gold * Mathd.Pow(userData.Config.levelUpGoldCF, level - 1);
    }
    #endregion
}
