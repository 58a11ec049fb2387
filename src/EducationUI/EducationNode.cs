using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The main screen of an area: the world (houses, humans, disasters) under the top bar and the
	/// bottom menu. Building it starts the area: its EducationData loads (preload), the top bar,
	/// the menu and the world start, then the data finishes its start (preloadOver, checkPopup).
	/// Every frame it runs the data and the world, and it turns touches on the world into the
	/// boxes the units' skills take. There is one at a time (Instance); OnDestroy ends it.
	/// </summary>
	public class EducationNode : GComponent
	{
		/// <summary>
		/// A touch on the world reaches the units as a box this wide around the point.
		/// </summary>
		private const float TouchSize = 20f;

		/// <summary>
		/// A touch that moved less than this far is also a tap (clickEnd).
		/// </summary>
		private const float ClickDistance = 20f;

		public static EducationNode Instance { get; private set; }

		public EducationWorldNode worldNode;
		public EducationAdapterNode adapterNode;
		public UFONode ufoNode;
		public const string URL = "ui://i5c3g3lsgwnt0";

		private readonly Stack<GoldDropNode> _goldDropNodes = new Stack<GoldDropNode>();
		private Vector2 _touchBeginXY;
		private bool _calculateVelocity = true;

		/// <summary>
		/// The guides that wait on the main screen's state: 5 (auto tap unlocked), 6 (rebirth
		/// shown), 7, 8 and 9 (a human upgrade, a disaster upgrade, a new disaster affordable).
		/// </summary>
		private readonly EducationGuideObject[] _guideObjects = { new EducationGuideObject(), new EducationGuideObject(), new EducationGuideObject(), new EducationGuideObject(), new EducationGuideObject() };

		public EducationData mainData { get; private set; }

		public UnitManager unitMgr { get; private set; }

		public TopNode topNode
		{
			get { return adapterNode.topNode; }
		}

		public BottomNode bottomNode
		{
			get { return adapterNode.bottomNode; }
		}

		/// <summary>
		/// The top bar's buttons that the debug panel hides and shows.
		/// </summary>
		public GButton testButton
		{
			get { return topNode.testButton; }
		}

		public GButton rebirthBtn
		{
			get { return topNode.rebirthBtn; }
		}

		public GButton signTaskBtn
		{
			get { return topNode.signTaskBtn; }
		}

		public GButton earnBtn
		{
			get { return topNode.earnBtn; }
		}

		public GButton rankBtn
		{
			get { return topNode.rankBtn; }
		}

		/// <summary>
		/// World units per game metre: walking speed, skill ranges and grid cells are in metres.
		/// </summary>
		public float meter = 100f;

		/// <summary>
		/// What the new-disaster card shows: the disaster bought, the menu row it was bought from
		/// and how much the output rose.
		/// </summary>
		public DisasterData getNewDisasterData;
		public MenuCellNode getNewMenuNode;
		public float disasterOutputAddition = 1f;

		/// <summary>
		/// Set while a level-up popup is queued or shown, so it is queued once.
		/// </summary>
		public bool popupLevelupWindow;

		/// <summary>
		/// While set, the gem label keeps its value (the shop shows its own).
		/// </summary>
		public bool StopReloadResourceGemUI;

		public static EducationNode CreateInstance()
		{
			return (EducationNode)UIPackage.CreateObject("EducationUI", "EducationNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			worldNode = (EducationWorldNode)GetChildAt(0);
			adapterNode = (EducationAdapterNode)GetChildAt(1);
			ufoNode = (UFONode)GetChildAt(2);
		}

		/// <summary>
		/// The order matters: the data's handlers are attached before preloadOver, which may already
		/// unlock systems; the world is built before the data's timers finish their start, which
		/// may already start the space skill.
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			Instance = this;
			mainData = new EducationData();
			mainData.mainNode = this;
			mainData.preload();

			mainData.changeUserDataEvent += updateLevelUI;
			mainData.expChangeEvent += expChangeEvent;
			mainData.changeResourceEvent += changeResourceEvent;
			mainData.multipleOutputEvent += updateOutputUI;
			mainData.expireChangeEvent += expireEvent;
			mainData.expireOverEvent += expireEvent;
			mainData.updateDisasterBuffEvent += updateDisasterBuffEvent;
			mainData.updateDisasterAdEvent += updateDisasterAdEvent;
			mainData.unlockAdTapHouseAction += updateMenuUI;
			mainData.unlockAdDisasterAction += updateMenuUI;
			mainData.unlockEarnAction += updateButtonsUI;
			mainData.unlockSignTaskAction += updateButtonsUI;
			mainData.unlockRankAction += updateButtonsUI;
			mainData.unlockHonorAction += updateButtonsUI;
			mainData.completeTrialAction += completeTrialAction;
			mainData.upgradeEarnDisasterCountAction += upgradeEarnDisasterCountAction;
			mainData.trialGroup.onTrialGroupStartEvent += topNode.trialNode.reloadView;
			mainData.trialGroup.onTrialGroupUpdateEvent += topNode.trialNode.reloadView;
			mainData.trialGroup.onTrialGroupStatEvent += trialStatEvent;
			mainData.completeEventTaskEvent += completeEventTaskEvent;
			mainData.changeLevelEvent += changeLevelEvent;

			worldNode.eventStatus.selectedIndex = mainData.currentEventData.id;
			topNode.start(mainData);
			topNode.levelUpBtn.onClick.Add(levelUpBtnEvent);
			topNode.rebirthBtn.onClick.Add(rebirthBtnEvent);
			topNode.earnBtn.onClick.Add(earnBtnEvent);
			bottomNode.startUI(mainData);

			unitMgr = new UnitManager(this, mainData);
			unitMgr.start();
			HouseBtn[] houseBtns = { worldNode.houseBtn1, worldNode.houseBtn2, worldNode.houseBtn3, worldNode.houseBtn4, worldNode.houseBtn5 };
			for (int i = 0; i < mainData.houseDatas.Length; i++)
			{
				houseBtns[i].reloadData(mainData.houseDatas[i], mainData, (HouseNode)unitMgr.units[UnitManager.GroupHouse][i].node);
			}
			worldNode.onTouchBegin.Add(touchBegin);
			worldNode.onTouchMove.Add(touchMove);
			worldNode.onTouchEnd.Add(touchEnd);

			mainData.preloadOver(mainData.FirstOpen);
			mainData.checkPopup();

			updateLevelUI();
			updateResourceGoldUI();
			updateResourceGemUI();
			updateButtonsUI();
			topNode.trialNode.reloadView();
			startTopButtons();

			Global.Instance.CreateGuideLayerNode();
			_guideObjects[0].start(GuideId.GuideId5, GuideNotification.Guide5CheckNotification, (ref bool result) => result = mainData.unlockAdTapHouse);
			_guideObjects[1].start(GuideId.GuideId6, GuideNotification.Guide6CheckNotification, (ref bool result) => result = mainData.isEventRebirthAppear);
			_guideObjects[2].start(GuideId.GuideId7, GuideNotification.Guide7CheckNotification, (ref bool result) => result = bottomNode.tabBtn2.tipsNode.visible);
			_guideObjects[3].start(GuideId.GuideId8, GuideNotification.Guide8CheckNotification, (ref bool result) => result = bottomNode.tabBtn3.tipsNode.visible);
			_guideObjects[4].start(GuideId.GuideId9, GuideNotification.Guide9CheckNotification, (ref bool result) => result = bottomNode.tabBtn4.newNode.visible);

			Timers.inst.AddUpdate(update);
			SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
			GameLib.NotificationCenter.NotificationCenter.Default.Post(GuideNotification.BackHomeGuideCheckNotification);
		}

		/// <summary>
		/// The world stops before the data, since finishing humans give their data back to it. A
		/// guide still running stops with the screen.
		/// </summary>
		public void OnDestroy()
		{
			Timers.inst.Remove(update);
			mainData.trialGroup.onTrialGroupStartEvent -= topNode.trialNode.reloadView;
			mainData.trialGroup.onTrialGroupUpdateEvent -= topNode.trialNode.reloadView;
			mainData.trialGroup.onTrialGroupStatEvent -= trialStatEvent;
			foreach (EducationGuideObject guideObject in _guideObjects)
			{
				guideObject.stop();
			}
			DataHandler<GuideDataHandler>.Instance.StopGuideData();
			Global.Instance.RemoveGuideLayerNode();
			stopTopButtons();
			worldNode.onTouchBegin.Remove(touchBegin);
			worldNode.onTouchMove.Remove(touchMove);
			worldNode.onTouchEnd.Remove(touchEnd);
			unitMgr.stop();
			bottomNode.stopUI();
			mainData.stop();
			Instance = null;
			Dispose();
		}

		private void update(object param)
		{
			float dt = Time.deltaTime;
			mainData.update(dt);
			unitMgr.update(dt);
			mainData.lateUpdate(dt);
			foreach (EducationGuideObject guideObject in _guideObjects)
			{
				guideObject.update(dt);
			}
			DataHandler<GuideDataHandler>.Instance.UpdateGuideStepStatus();
		}

		#region Touch
		private Rect touchBox(EventContext context)
		{
			Vector2 xy = worldNode.GlobalToLocal(context.inputEvent.position);
			return new Rect(xy.x - TouchSize * 0.5f, xy.y - TouchSize * 0.5f, TouchSize, TouchSize);
		}

		private void touchBegin(EventContext context)
		{
			Rect box = touchBox(context);
			_touchBeginXY = box.center;
			unitMgr.swipBegin(box);
		}

		private void touchMove(EventContext context)
		{
			unitMgr.swipMove(touchBox(context));
		}

		private void touchEnd(EventContext context)
		{
			Rect box = touchBox(context);
			unitMgr.swipEnd(box);
			if (Vector2.Distance(box.center, _touchBeginXY) < ClickDistance)
			{
				unitMgr.clickEnd(box);
			}
		}
		#endregion

		#region Top bar
		private void updateLevelUI()
		{
			topNode.levelNode.levelLabel.text = mainData.userData.userLevel.ToString();
			updateExpUI();
		}

		private void expChangeEvent(double exp)
		{
			updateExpUI();
		}

		private void updateExpUI()
		{
			topNode.expBarNode.max = mainData.getNeedExp(mainData.userData.userLevel + 1);
			topNode.expBarNode.value = mainData.userData.exp;
			topNode.playLevelUpAni(mainData.userData.needUpgradeLevel);
		}

		private void changeResourceEvent(int id)
		{
			if (id == (int)EduObjectHandler.CommonObject.resourceGold)
			{
				updateResourceGoldUI();
			}
			else if (id == (int)EduObjectHandler.CommonObject.resourceGem && !StopReloadResourceGemUI)
			{
				updateResourceGemUI();
			}
		}

		/// <summary>
		/// The gold shown is the data's getTotalGold, which grows as the gold pop-ups land.
		/// </summary>
		private void updateResourceGoldUI()
		{
			if (!_calculateVelocity)
			{
				return;
			}
			topNode.goldNode.countLabel.text = ObjectConvert.toMPString(mainData.getTotalGold);
		}

		public void updateResourceGemUI()
		{
			double gem = mainData.getTotalGem;
			topNode.gemNode.countLabel.text = ObjectConvert.toMPString(gem);
			topNode.hadGem.selectedIndex = gem > 0 ? 1 : 0;
		}

		/// <summary>
		/// A popup that covers the top bar stops the gold label; when no popup covers it any more
		/// (the last one closed, PopupManager), the label comes back up to date.
		/// </summary>
		public void CloseCalculateVelocity()
		{
			_calculateVelocity = false;
		}

		public void ReloadCalculateVelocity()
		{
			_calculateVelocity = true;
			updateResourceGoldUI();
		}

		/// <summary>
		/// The systems' buttons show once their system is unlocked.
		/// </summary>
		private void updateButtonsUI()
		{
			topNode.earnBtn.visible = mainData.unlockEarn;
			topNode.signTaskBtn.visible = mainData.unlockSignTask;
			topNode.rankBtn.visible = mainData.unlockRank;
			topNode.rebirthBtn.visible = mainData.isEventRebirthAppear;
		}

		/// <summary>
		/// The rebirth button shows once the area has reached its level.
		/// </summary>
		private void changeLevelEvent(int level)
		{
			updateButtonsUI();
		}

		/// <summary>
		/// The countdowns of the two prop buttons follow the human explosion and space skill timers.
		/// </summary>
		private void expireEvent(ResourceMultipleData data)
		{
			if (data.type == (int)EduObjectHandler.EventResourceMultipleType.humanExplosion)
			{
				topNode.outputingShowView(!data.isExpired);
			}
			else if (data.type == (int)EduObjectHandler.EventResourceMultipleType.spaceSkill)
			{
				topNode.spaceSkilltingShowView(!data.isExpired);
			}
		}

		/// <summary>
		/// The area task was done again: its reward window extends the task's boost.
		/// </summary>
		private void completeEventTaskEvent(EventTaskData taskData)
		{
			SingletonData<PopupManager>.Instance.ShowWindow(new EventAlibabaWindow());
		}

		private void completeTrialAction(TrialData trialData)
		{
			topNode.trialNode.getRewardAni(trialData.config.gem);
			topNode.trialNode.reloadView();
		}

		private void trialStatEvent(TrialData trialData)
		{
			topNode.trialNode.reloadView();
		}

		/// <summary>
		/// Disasters bought in the earn shop join the world at once, when they belong to this area.
		/// </summary>
		private void upgradeEarnDisasterCountAction(EarnDisasterCountConfig config)
		{
			DisasterData disasterData;
			if (!DataHandler<DisasterDataHandler>.Instance.disasterDatas.TryGetValue(config.disasterId, out disasterData))
			{
				return;
			}
			for (int i = 0; i < config.count; i++)
			{
				unitMgr.createDisasterByPosition(disasterData, worldNode.size * 0.5f);
			}
		}

		/// <summary>
		/// count coins fly from around the centre of the screen to the gold label.
		/// </summary>
		public void runGoldAnimation(float count = 10f)
		{
			ObjectConfig goldConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(mainData.currentGoldObjectKey);
			GGraph iconNode = topNode.goldNode.iconNode;
			Vector2 end = iconNode.parent.TransformPoint(iconNode.xy + iconNode.size * 0.5f, GRoot.inst);
			Vector2 centre = GRoot.inst.size * 0.5f;
			for (int i = 0; i < count; i++)
			{
				Vector2 start = centre + new Vector2(FloatConvert.toCCRandomMINUS11(100f), FloatConvert.toCCRandomMINUS11(100f));
				Global.Instance.SetLocusAnimation(start, end, goldConfig, true, false, 1f, "locus2");
			}
		}

		/// <summary>
		/// Gems fly from around the object (the centre of the screen without one) to the gem label,
		/// which then shows the gems again.
		/// </summary>
		public void runGemAnimation(GObject from)
		{
			ObjectConfig gemConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", (int)EduObjectHandler.CommonObject.resourceGem);
			GGraph iconNode = topNode.gemNode.iconNode;
			Vector2 end = iconNode.parent.TransformPoint(iconNode.xy + iconNode.size * 0.5f, GRoot.inst);
			Vector2 centre = from == null ? GRoot.inst.size * 0.5f : from.LocalToGlobal(from.size * 0.5f);
			for (int i = 0; i < 10; i++)
			{
				Vector2 start = centre + new Vector2(FloatConvert.toCCRandomMINUS11(100f), FloatConvert.toCCRandomMINUS11(100f));
				Global.Instance.SetLocusAnimation(start, end, gemConfig, true, false, 1f, "locus2");
			}
			updateResourceGemUI();
		}

		/// <summary>
		/// The player's name shows in the settings, which hear of a new one from the data.
		/// </summary>
		public void updateUserNameUI()
		{
			mainData.laterUpdateUserName();
		}

		private void levelUpBtnEvent()
		{
			popupLevelupWindow = true;
			SingletonData<PopupManager>.Instance.ShowWindow(new LevelUpWindow());
		}

		private void rebirthBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow(new EventRebirthWindow());
		}

		private void earnBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow(new EarnWindow());
		}

		public GoldDropNode popGoldDropNode()
		{
			return _goldDropNodes.Count > 0 ? _goldDropNodes.Pop() : GoldDropNode.CreateInstance();
		}

		public void pushGoldDropNode(GoldDropNode node)
		{
			_goldDropNodes.Push(node);
		}
		#endregion

		#region Top bar buttons
		/// <summary>
		/// The settings, the gem shop, the rank, the sign-in and tasks, and the debug panel open from
		/// the top bar. The sign-in button's badge shows while a day, a task or an achievement can
		/// be claimed.
		/// </summary>
		private void startTopButtons()
		{
			topNode.settingBtn.onClick.Add(settingBtnEvent);
			topNode.gemNode.addBtn.onClick.Add(gemAddBtnEvent);
			topNode.rankBtn.onClick.Add(rankBtnEvent);
			topNode.signTaskBtn.onClick.Add(signTaskBtnEvent);
			topNode.testButton.onClick.Add(testButtonEvent);

			mainData.unlockSignTaskAction += updateSignTaskBadge;
			mainData.claimSignAction += (SignData data) => updateSignTaskBadge();
			mainData.claimTaskAction += (TaskData data) => updateSignTaskBadge();
			mainData.claimHonorAction += (HonorData data) => updateSignTaskBadge();
			mainData.taskGroup.onTaskCompleteEvent += taskCompleteEvent;
			mainData.honorGroup.onHonorCompleteEvent += honorCompleteEvent;
			mainData.signGroup.onSignGroupStartEvent += updateSignTaskBadge;
			updateSignTaskBadge();
		}

		/// <summary>
		/// The data's own events end with it; the task, honor and sign groups outlive this screen.
		/// </summary>
		private void stopTopButtons()
		{
			mainData.taskGroup.onTaskCompleteEvent -= taskCompleteEvent;
			mainData.honorGroup.onHonorCompleteEvent -= honorCompleteEvent;
			mainData.signGroup.onSignGroupStartEvent -= updateSignTaskBadge;
		}

		private void settingBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<SettingWindow>();
		}

		private void gemAddBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<ShopProductWindow>();
		}

		private void rankBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<RankWindow>();
		}

		private void signTaskBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<SignTaskWindow>();
		}

		private void testButtonEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<TestWindow>();
		}

		private void taskCompleteEvent(TaskData data)
		{
			updateSignTaskBadge();
		}

		private void honorCompleteEvent(HonorData data)
		{
			updateSignTaskBadge();
		}

		private void updateSignTaskBadge()
		{
			topNode.signTaskBtn.newIcon.visible = mainData.canClaimSign || mainData.canClaimTask || mainData.canClaimHonor;
		}
		#endregion

		#region Notice
		/// <summary>
		/// A message floats over everything, windows included, while its animation plays.
		/// </summary>
		public void showNoticeInformationNodeByString(string text, bool flag)
		{
			NoticeInformationNode node = NoticeInformationNode.CreateInstance();
			node.infoNode.titleLabel.text = text;
			node.touchable = false;
			node.xy = (GRoot.inst.size - node.size) * 0.5f;
			GRoot.inst.AddChild(node);
			node.playAni.Play(() => node.Dispose());
		}

		/// <summary>
		/// The message of a code is the localized text of its name.
		/// </summary>
		public void showNoticeInformationNodeByErrorCode(ServerErrorCode code, bool flag)
		{
			showNoticeInformationNodeByString(Common.LocalizedStringForKey(code.ToString()), flag);
		}
		#endregion

		#region Level
		/// <summary>
		/// A level-up is due on a popup level: the level-up button lights, and with popup the
		/// level-up window is queued, once until it closes. While guide 2 is to come, it leads the
		/// player to the button instead.
		/// </summary>
		public void levelupEvent(bool popup)
		{
			topNode.playLevelUpAni(true);
			bool guide2ToCome = !Global.Instance.DontTriggerGuide && !DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId2);
			if (popupLevelupWindow || !popup || guide2ToCome)
			{
				return;
			}
			popupLevelupWindow = true;
			SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.LevelupShow);
			SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
		}

		/// <summary>
		/// A level passed without a popup: the top bar plays its level-up animation. Returns the
		/// exp the new level starts with on top of what is left over, none.
		/// </summary>
		public double autoLevelUpAni()
		{
			topNode.levelUpAni.Play();
			return 0;
		}
		#endregion

		#region Menu and world
		public void updateMenuUI()
		{
			bottomNode.lateUpdateMenuUI();
		}

		/// <summary>
		/// The menu rows show output with the multipliers, so they are drawn again.
		/// </summary>
		public void updateOutputUI()
		{
			updateMenuUI();
		}

		private void updateDisasterAdEvent(DisasterData disasterData)
		{
			updateMenuUI();
		}

		public void updateBuoyShow(bool show)
		{
			foreach (Unit unit in unitMgr.disasters)
			{
				unit.node.visible = show;
			}
		}

		/// <summary>
		/// The disasters of that kind show the ad boost running on them, if any.
		/// </summary>
		public void updateDisasterBuffEvent(DisasterData disasterData)
		{
			BuffType type = BuffType.None;
			if (!disasterData.ad.multipleData.isExpired)
			{
				type = disasterData.ad.type == DisasterAdType.Speedup ? BuffType.Speed : BuffType.Auto;
			}
			foreach (Unit unit in unitMgr.disasters)
			{
				Disaster disaster = (Disaster)unit;
				if (disaster.disasterData == disasterData)
				{
					disaster.iDisasterNode.UpdateBuffUI(type);
				}
			}
		}
		#endregion

		#region Ads and gems
		/// <summary>
		/// The boost timers stand still while the ad plays (the data resumes them when it ends). A
		/// watched ad counts for the watch-ads task.
		/// </summary>
		public void playRewardedVideoAd(string adScene, string adClickButton, OnPlayAdEndResult callback)
		{
			mainData.pauseMultipTime(true);
			SingletonData<AdsManager>.Instance.playRewardedVideoAd(adScene, adClickButton, (bool rewarded) =>
			{
				if (rewarded)
				{
					mainData.statWatchAdsTask();
				}
				if (callback != null)
					callback(rewarded);
			});
		}

		/// <summary>
		/// None once the player bought the removal of ads.
		/// </summary>
		public void playInterstitialAd()
		{
			if (DataHandler<ShopDataHandler>.Instance.adsRemoved)
			{
				return;
			}
			SingletonData<AdsManager>.Instance.playInterstitialAd();
		}

		/// <summary>
		/// Whether there are enough gems; nothing is spent. When short, a notice says so.
		/// </summary>
		public bool checkGemEnoughAndMessage(double gem)
		{
			if (!mainData.checkGemEnough(gem))
			{
				showNoticeInformationNodeByString(Common.LocalizedStringForKey("宝石不足"), false);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Spends the gems and returns true when there are enough; otherwise only the notice shows
		/// and it returns false.
		/// </summary>
		public bool costGem(double gem)
		{
			if (!checkGemEnoughAndMessage(gem))
			{
				return false;
			}
			mainData.costGem(gem);
			return true;
		}
		#endregion
	}
}
