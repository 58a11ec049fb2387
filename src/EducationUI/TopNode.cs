/*
 * Runs the top bar. start stores the EducationData, registers a per-frame update and a one-second
 * timer, hooks click and controller events and subscribes to the data's unlock actions; Dispose
 * undoes the timers and subscriptions through onGObjectDestroy. playDropGoldAni merges gold
 * arriving in the same time tick into a queue, and updateShowAni releases one queued item every
 * 0.1 s as a floating label that flies to goldNode and then credits the gold. The two ad prop
 * nodes show countdowns while their boosts run, each refreshed by its own per-frame timer.
 */
namespace EducationUI
{
	using System.Collections.Generic;
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class TopNode : GComponent
	{
		public LevelExpBarNode expBarNode
        {
            get
            {
				return levelInfoNode.expBarNode;
            }
        }

        public LevelNode levelNode
        {
            get
            {
				return levelInfoNode.levelNode;
            }
        }

		/// <summary>
		/// Assigned only in start and read in onGObjectDestroy, so start must run before Dispose.
		/// </summary>
		private EducationData mainData;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
			awake();
        }
		
		/// <summary>
		/// Timers and handlers are removed before the base disposes the children they reference.
		/// </summary>
		public override void Dispose()
		{
			onGObjectDestroy();
			base.Dispose();
		}

        private void awake()
        { }

		/// <summary>
		/// The drop lists are created before updateShowAni is registered, because it reads
		/// _dropList every frame.
		/// </summary>
		public void start(EducationData mainData)
		{
			this.mainData = mainData;
			_dropList = new List<TopDropData>();
			_endDropList = new List<TopDropData>();

			Timers.inst.AddUpdate(updateShowAni);
			// A repeat count of 0 makes FairyGUI's Timers call updateEventTaskStatus every second
			// until removed.
			Timers.inst.Add(1f, 0, updateEventTaskStatus);
			levelUpStatus.onChanged.Add(levelUpStatusChangedEvent);
			outputPropNode.onClick.Add(outPutBtnEvent);
			speedupPropNode.onClick.Add(spaceSkillBtnEvent);
			levelInfoNode.onClick.Add(levelupInfoEvent);
			// Both views are set once here for the initial state and again whenever mainData
			// raises the unlock actions subscribed below.
			updateOutputPropNodeView();
			updateSpaceSkillPropNodeView();
			speedupPropNode.eventStatus.selectedPage = SingletonData<SettingManager>.Instance.currentSceneName;
			outputPropNode.titleLabel1.text = Common.LocalizedStringForKey("5倍加速出人");
			outputPropNode.titleLabel2.text = Common.LocalizedStringForKey("5倍");
			this.mainData.unlockLeftBtnAction += updateOutputPropNodeView;
			this.mainData.unlockRightBtnAction += updateSpaceSkillPropNodeView;
		}

		private void onGObjectDestroy()
		{
			Timers.inst.Remove(updateEventTaskStatus);
			Timers.inst.Remove(updateShowAni);
			outputOnGObjectDestroy();
			spaceSkillOnGObjectDestroy();
			levelUpStatus.onChanged.Remove(levelUpStatusChangedEvent);
			mainData.unlockLeftBtnAction -= updateOutputPropNodeView;
			mainData.unlockRightBtnAction -= updateSpaceSkillPropNodeView;
		}

		/// <summary>
		/// Sets both prop nodes directly, unlike the two update*View methods, which change nothing
		/// while IsGuide1 is true.
		/// </summary>
		public void guideEndBtnStatus(bool visible)
		{
			speedupPropNode.visible = visible;
			outputPropNode.visible = visible;
		}

		/// <summary>
		/// _delay is the gap in seconds between drops, _currentDelay accumulates frame time, and
		/// _dropGoldIndex counts drops to rotate the start markers.
		/// </summary>
		private float _delay = 0.1f;
		private float _currentDelay;
		private int _dropGoldIndex;
		/// <summary>
		/// _dropList holds drops waiting to animate; _endDropList keeps already-played items for
		/// playDropGoldAni to reuse.
		/// </summary>
		private List<TopDropData> _dropList;
		private List<TopDropData> _endDropList;
		
		/// <summary>
		/// An empty queue returns before adding frame time, so a newly queued drop waits a full 0.1
		/// s. The accumulator resets to 0 rather than subtracting, so even a 0.25 s frame releases
		/// just one item.
		/// </summary>
		private void updateShowAni(object param = null)
		{
			if(_dropList.Count == 0)
            {
				return;
            }

			_currentDelay += Time.deltaTime;
			if(_currentDelay >= _delay)
            {
				_currentDelay = 0f;
				TopDropData data = _dropList[0];
				playGoldViewAni(data.gold);
				_dropList.Remove(data);
				_endDropList.Add(data);
            }
		}

		private void playGoldViewAni(double gold)
        {
			// Counter 1, 2, 3, 4 gives index 2, 3, 1, 2, so successive drops cycle through
			// tempXY2, tempXY3 and tempXY1.
			_dropGoldIndex ++;
			GoldDropNode dropNode = mainData.mainNode.popGoldDropNode();
			this.AddChild(dropNode);
			int index = _dropGoldIndex % 3 + 1;
			GObject tempObj = this.GetChild(string.Format("tempXY{0}", index));
			dropNode.xy = tempObj.xy;
			dropNode.alpha = 0f;
			dropNode.countLabel.text = "+" + ObjectConvert.toMPString(gold);
			// Centre of goldNode, in this component's space like dropNode: xy (100, 20) with size
			// (80, 40) gives (140, 40).
			Vector2 endXY = goldNode.xy + goldNode.size * 0.5f;
			Sequence sequence = FairyGUIAction.CreateSequence(dropNode);
			// Fade in 0.2 s, hold 0.1 s, fade out 0.2 s: 0.5 s in all, matching the 0.5 s move
			// below, so the label is gone when the move ends.
			sequence.Append(GObjectConvert.DoTweenFade(dropNode, 1f, 0.2f));
			sequence.AppendInterval(0.1f);
			sequence.Append(GObjectConvert.DoTweenFade(dropNode, 0f, 0.2f));
			Sequence sequence1 = FairyGUIAction.CreateSequence(dropNode);
			sequence1.Append(GObjectConvert.DoTweenMove(dropNode, endXY, 0.5f));
			// When the move completes, the node returns to the mainNode pool and only then is the
			// gold credited.
			sequence1.OnComplete(() => {
				dropNode.RemoveFromParent();
				mainData.mainNode.pushGoldDropNode(dropNode);
				mainData.addUIGold(gold);
			});
        }

		/// <summary>
		/// Amounts with the same time merge: calls of 5 and 3 in one tick leave one pending item of
		/// 8. Only _dropList is searched, so once an item has played, a later call with the same
		/// time starts a new item, reusing a played object when one exists.
		/// </summary>
		public void playDropGoldAni(double gold)
		{
			int time = NTPManger.Instance.time;
			TopDropData data = _dropList.Find((TopDropData obj) => {
				if(time == obj.time)
                {
					return true;
                }
				return false;
			});
			if(data == null && _endDropList.Count == 0)
            {
				data = new TopDropData();
				data.gold = gold;
				data.time = time;
				_dropList.Add(data);
            }
			else if(data == null)
			{
				data = _endDropList[0];
				_endDropList.Remove(data);
				data.gold = gold;
				data.time = time;
				_dropList.Add(data);
            }
			else
            {
				data.gold = data.gold + gold;
			}
		}

		public void playLevelUpAni(bool canLevelUp)
		{
			// Index 1 means a level-up is possible; levelUpAni is played by the onChanged handler
			// below, not here.
			levelUpStatus.selectedIndex = canLevelUp ? 1 : 0;
			levelUpBtn.effectGraph.visible = canLevelUp;
        }

		private void levelUpStatusChangedEvent()
		{
			if(levelUpStatus.selectedIndex == 1)
            {
				levelUpAni.Play();
            }
		}

		/// <summary>
		/// Adapts the Timers callback signature to updateEventTaskView.
		/// </summary>
		private void updateEventTaskStatus(object param)
        {
			updateEventTaskView();
        }

		public void updateEventTaskView()
        {}

		private void levelupInfoEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<LevelUpInfoWindow>();
        }

        #region OutPut System

		private void outputOnGObjectDestroy()
		{
			Timers.inst.Remove(outputingAdPropShow);
		}
		
		/// <summary>
		/// Leaves visibility unchanged during guide 1; otherwise it follows whether "adLeftBtn" is
		/// unlocked.
		/// </summary>
		public void updateOutputPropNodeView()
		{
			if(DataHandler<GuideDataHandler>.Instance.IsGuide1)
            {
				return;
            }
			outputPropNode.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("adLeftBtn");
		}

		/// <summary>
		/// Starts or stops the per-frame refresh, then refreshes once immediately, so the node is
		/// correct even right after stopping.
		/// </summary>
		public void outputingShowView(bool show)
        {
			if(show)
            {
				Timers.inst.AddUpdate(outputingAdPropShow);
            }
			else
            {
				Timers.inst.Remove(outputingAdPropShow);
            }
			outputingAdPropShow(null);
		}

		private void outputingAdPropShow(object param = null)
		{
			// Reads the boost through EducationNode.Instance rather than the stored mainData.
			double remainTime = EducationNode.Instance.mainData.multipleHumanExplosionData.remainTime;
			if(remainTime > 0)
			{
				// The remaining time is truncated to whole seconds, so 65.9 is formatted as 65.
				string timeString = DateTimeFormatter.ClockMinute.GetFormatString((int)remainTime);
				outputPropNode.timeLabel.text = timeString;
                outputPropNode.status.selectedIndex = 1;
			}
			else
			{
				// Page 1 shows the countdown and page 0 the idle state; at zero or below the time
				// label keeps its last text.
				outputPropNode.status.selectedIndex = 0;
			}
		}

		private void outPutBtnEvent()
		{
            SingletonData<PopupManager>.Instance.ShowWindow<AdHumExplosionWindow>();
			// The guide notification is posted after the window opens.
			GuideDataHandler.PostNotification("Guide12TouchBtn1Notification");
        }

		#endregion

        #region SpaceSkill System

		private void spaceSkillOnGObjectDestroy()
        {
			Timers.inst.Remove(spaceSkillingAdPropShow);
		}
		
		/// <summary>
		/// Mirrors the output section for speedupPropNode, keyed on "adRightBtn" and
		/// multipleSpaceSkillData.
		/// </summary>
		public void updateSpaceSkillPropNodeView()
		{
			if(DataHandler<GuideDataHandler>.Instance.IsGuide1)
            {
				return;
            }
			speedupPropNode.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("adRightBtn");
        }

		public void spaceSkilltingShowView(bool show)
        {
			if(show)
            {
				Timers.inst.AddUpdate(spaceSkillingAdPropShow);
            }
			else
            {
				Timers.inst.Remove(spaceSkillingAdPropShow);
            }
			spaceSkillingAdPropShow(null);
		}

		private void spaceSkillingAdPropShow(object param = null)
		{
			double remainTime = EducationNode.Instance.mainData.multipleSpaceSkillData.remainTime;
			if(remainTime > 0)
			{
				string timeString = DateTimeFormatter.ClockMinute.GetFormatString((int)remainTime);
				speedupPropNode.timeLabel.text = timeString;
                speedupPropNode.status.selectedIndex = 1;
			}
			else
			{
				speedupPropNode.status.selectedIndex = 0;
			}
		}

		private void spaceSkillBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<AdSpaceSkillWindow>();
		}

		#endregion
	}
}
