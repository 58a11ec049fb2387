/*
 * Plays a three-part Spine effect on the saNode graph as a timed state machine. showIn sets the
 * status to ShowIn, and a per-frame timer callback moves it on from ShowIn to Standby to ShowOut
 * to None as each wait runs out. The status setter starts the matching animation and wait, and
 * hides the graph on None. The timer is added on construction and removed on dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using Spine.Unity;
using UnityEngine;

namespace EducationUI
{
	public class AimNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsg0w8tadj5f";

		private SkeletonAnimation _sa;

		private float _delay;

		private float _curDelay;

		private AimNodeStatus _status;

		public GGraph saNode;

		public AimNodeStatus status
		{
			get
			{
				return this._status;
			}
			set
			{
				// Assigning the current value does nothing, so calling showIn during ShowIn does
				// not restart the effect.
				if (this._status == value)
				{
					return;
				}
				this._status = value;
				if (this._status == AimNodeStatus.ShowIn)
				{
					this._curDelay = 0f;
					this.saNode.visible = true;
					this._delay = this._sa.setAnimation("ui1", false, 0, 0f);
				}
				else if (this._status == AimNodeStatus.Standby)
				{
					// _curDelay is not reset here, so the 2-second wait counts from the start of
					// ShowIn: if ui1 returned 0.8, Standby lasts about 1.2 more seconds.
					this.saNode.visible = true;
					this._sa.setAnimation("ui2", true, 0, 0f);
					this._delay = 2f;
				}
				else if (this._status == AimNodeStatus.ShowOut)
				{
					this._curDelay = 0f;
					this.saNode.visible = true;
					this._delay = this._sa.setAnimation("ui3", false, 0, 0f);
				}
				else if (this._status == AimNodeStatus.None)
				{
					this.saNode.visible = false;
				}
			}
		}

		public override void Dispose()
		{
			Timers.inst.Remove(this.updateStatus);
			base.Dispose();
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this._sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_733", 2f, this.saNode, false);
			this._sa.setAnimation("ui3", false, 0, 0f);
			// The graph is hidden directly, because assigning None below does nothing when _status
			// already holds None.
			this.saNode.visible = false;
			this.status = AimNodeStatus.None;
			Timers.inst.AddUpdate(new TimerCallback(this.updateStatus));
		}

		private void updateStatus(object param = null)
		{
			if (this._status == AimNodeStatus.None)
			{
				return;
			}
			if (this._status == AimNodeStatus.ShowIn)
			{
				this._curDelay += Time.deltaTime;
				if (this._curDelay >= this._delay)
				{
					this.status = AimNodeStatus.Standby;
				}
			}
			else if (this._status == AimNodeStatus.Standby)
			{
				this._curDelay += Time.deltaTime;
				if (this._curDelay >= this._delay)
				{
					this.status = AimNodeStatus.ShowOut;
				}
			}
			else if (this._status == AimNodeStatus.ShowOut)
			{
				this._curDelay += Time.deltaTime;
				if (this._curDelay >= this._delay)
				{
					this.status = AimNodeStatus.None;
				}
			}
		}

		public void showIn()
		{
			this.status = AimNodeStatus.ShowIn;
		}

		public static AimNode CreateInstance()
		{
			return (AimNode)UIPackage.CreateObject("EducationUI", "AimNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.saNode = (GGraph)base.GetChildAt(0);
		}
	}
}
