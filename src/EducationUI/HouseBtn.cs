/*
 * Drives the unlock button for one house. reloadData binds the house, the shared EducationData and
 * the HouseNode, then reloadView picks the pages for the house status. It subscribes only to the
 * data events that can change that choice. A click pays the gold cost when it is affordable and
 * otherwise opens the ad unlock window. Status, level, gold and unlock events all lead back into
 * reloadView.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class HouseBtn : GButton
	{
		private HouseData _houseData;
		private EducationData _mainData;
		private HouseNode _houseNode;

		public Controller status;
		public HouseBtnNode goldNode;
		public HouseLockNode lockNode;
		public HouseAdNode adNode;
		public const string URL = "ui://i5c3g3lssfcytadj2l";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			this.onClick.Add(btnEvent);
		}

		public override void Dispose()
		{
			this.onClick.Remove(btnEvent);
			base.Dispose();
		}

		public void reloadData(HouseData houseData, EducationData mainData, HouseNode houseNode)
		{
			this._houseData = houseData;
			this._mainData = mainData;
			this._houseNode = houseNode;

			// Removing before adding keeps a handler from being registered twice when reloadData
			// is called again with the same data object.
			this._mainData.unlockingHouseEvent -= unlockingHouseEvent;
			this._mainData.unlockHouseEvent -= unlockHouseEvent;
			this._mainData.unlockingHouseEvent += unlockingHouseEvent;
			this._mainData.unlockHouseEvent += unlockHouseEvent;
			reloadView();
		}

		private void reloadView()
		{
			this.status.selectedPage = "unlock";
			this.visible = true;
			this._houseNode.showBtn.visible = true;
			// Both handlers are detached first and re-attached only in the branch that needs them,
			// so repeated refreshes never stack subscriptions.
			this._mainData.changeLevelEvent -= changeLevelEvent;
			this._mainData.changeResourceEvent -= changeResourceEvent;
			// The pages chosen here belong to the house node's showBtn, while this button's own
			// status always stays on "unlock". Any status other than Lock or Unlocking hides both
			// this button and showBtn.
			if (this._houseData.status == HouseStatus.Lock)
			{
				this._houseNode.showBtn.status.selectedPage = "lock";
				this._houseNode.showBtn.lockNode.titleLabel.text = string.Format(Common.LocalizedStringForKey("Lv.{0}", true), this._houseData.config.unlock.level);
				this._mainData.changeLevelEvent += changeLevelEvent;
				this.touchable = false;
			}
			else if (this._houseData.status == HouseStatus.Unlocking)
			{
				this._houseNode.showBtn.goldNode.titleLabel.text = ObjectConvert.toMPString(this._houseData.config.unlock.gold);
				this._mainData.changeResourceEvent += changeResourceEvent;
				// With enough gold, the gold page is shown with goldStatus set to index 1;
				// otherwise the ad page is shown.
				if (this._mainData.checkGoldEnough(this._houseData.config.unlock.gold))
				{
					this._houseNode.showBtn.status.selectedPage = "gold";
					this._houseNode.showBtn.goldNode.goldStatus.selectedIndex = 1;
				}
				else
				{
					this._houseNode.showBtn.status.selectedPage = "ad";
				}
				this.touchable = true;
			}
			else
			{
				this._houseNode.showBtn.status.selectedPage = "unlock";
				this.visible = false;
				this._houseNode.showBtn.visible = false;
			}
		}

		private void changeLevelEvent(int level)
		{
			reloadView();
		}

		private void changeResourceEvent(int id)
		{
			// Only resource id 1 triggers a refresh; changes to any other resource are ignored.
			if (id == 1)
			{
				reloadView();
			}
		}

		private void btnEvent()
		{
			// The guards run in order: an untouchable button, an active guide, or any status other
			// than Unlocking ends the click with no effect.
			if (!this.touchable)
			{
				return;
			}

			//if novoice guide, do nothing
			if(DataHandler<GuideDataHandler>.Instance.IsGuiding)
				return; 
			
			if (this._houseData.status != HouseStatus.Unlocking)
			{
				return;
			}
			if (this._mainData.checkGoldEnough(this._houseData.config.unlock.gold))
			{
				// The gold is spent and logged before unlockHouse is called, then the view is
				// rebuilt from the new status.
				this._mainData.costGold(this._houseData.config.unlock.gold);
				TTrackerSDKManager.Instance.LogCostCoins(this._mainData.userData.userLevel, "金币", "解锁房子", _houseData.config.unlock.gold, _mainData.getRealGold);
				this._mainData.unlockHouse(this._houseData);
				reloadView();
				return;
			}
			AdUnlockHouseWindow windown = new AdUnlockHouseWindow(this._houseData);
			SingletonData<PopupManager>.Instance.ShowWindow(windown);
		}

		private void playAdResult(bool rewarded)
		{
			if (rewarded)
			{
				AdsManager.TrackingAds(EducationNode.Instance.mainData.currentEventData.id, "unlockhouse");
				this._mainData.unlockHouse(this._houseData);
				reloadView();
			}
		}

		private void unlockingHouseEvent(HouseData houseData)
		{
			if (houseData == this._houseData)
			{
				reloadView();
			}
		}

		private void unlockHouseEvent(HouseData houseData)
		{
			if (houseData == this._houseData)
			{
				reloadView();
			}
		}

		public static HouseBtn CreateInstance()
		{
			return (HouseBtn)UIPackage.CreateObject("EducationUI", "HouseBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			goldNode = (HouseBtnNode)GetChildAt(0);
			lockNode = (HouseLockNode)GetChildAt(1);
			adNode = (HouseAdNode)GetChildAt(2);
		}
	}
}
