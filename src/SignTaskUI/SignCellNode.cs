/*
 * A single day's cell in the sign-in list. reloadByData shows the day number and gem reward and
 * sets the claimed state and the highlight. The cell then listens to claim events on the shared
 * EducationData and refreshes those two states when its own day is claimed. Dispose unsubscribes
 * so a disposed cell stops receiving events.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace SignTaskUI
{
	/// <summary>
	/// 签到cell
	/// </summary>
	public class SignCellNode : GLabel
	{
		/// 签到数据
		public SignData signData;
		/// 教育系统数据
		public EducationData eduData;
		public Controller getStatus;
		public GTextField countLabel;
		public GImage maskNode;
		public GImage getIcon;
		public GImage bg1;
		public const string URL = "ui://tncknj2cw5dr9";

		public override void Dispose()
		{
			if (eduData != null)
			{
				eduData.claimSignAction -= HandleOnSignAction;
			}
			eduData = null;
			signData = null;
			base.Dispose();
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
		}

		#region 刷新数据
		/// 刷新签到数据
		/// <param name="signData">签到数据</param>
		/// <param name="curSignData">当前签到数据</param>
		public void reloadByData(EducationData eduData, SignData signData, SignData curSignData)
		{
			this.eduData = eduData;
			this.signData = signData;
			// Removing before adding leaves exactly one subscription when a recycled cell is
			// reloaded.
			this.eduData.claimSignAction -= HandleOnSignAction;
			this.eduData.claimSignAction += HandleOnSignAction;
			title = string.Format(Common.LocalizedStringForKey("第{0}天", true), this.signData.id);
			countLabel.text = string.Format(Common.LocalizedStringForKey("x{0}", true), this.signData.config.gem);
			// Controller page 1 means claimed and page 0 means any other status.
			getStatus.selectedIndex = this.signData.status == (int)ConstDefine.SignStatus.claimed ? 1 : 0;
			// Only the current claimable day is highlighted. For example, with current id 3, an
			// unclaimed cell 3 shows bg1, while cell 2 or a claimed cell 3 hides it.
			bg1.visible = (curSignData != null && curSignData.id == signData.id && signData.status != (int)ConstDefine.SignStatus.claimed);
		}
		#endregion
		#region 事件监听
		private void HandleOnSignAction(SignData data)
		{
			// Events for other days are ignored, and the match is by reference, not by id.
			if (data == signData)
			{
				getStatus.selectedIndex = signData.status == (int)ConstDefine.SignStatus.claimed ? 1 : 0;
				// Here bg1 follows status alone, without the current-day check used in
				// reloadByData.
				bg1.visible = signData.status != (int)ConstDefine.SignStatus.claimed;
			}
		}
		#endregion
		public static SignCellNode CreateInstance()
		{
			return (SignCellNode)UIPackage.CreateObject("SignTaskUI", "SignCellNode");
		}

		public SignCellNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			getStatus = GetControllerAt(0);
			countLabel = (GTextField)GetChildAt(3);
			maskNode = (GImage)GetChildAt(5);
			getIcon = (GImage)GetChildAt(6);
			bg1 = (GImage)GetChildAt(7);
		}
	}
}
