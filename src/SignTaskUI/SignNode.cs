/*
 * The sign-in panel. reloadByData sizes a virtual list from EducationData's sign days, and the
 * list asks cellItemProvider which cell type to build and cellItemRenderer to fill each cell. The
 * claimable day is cached in _signData. The button opens a reward window for that day, and each
 * claim event re-reads it, switching the controller between page 0 (something to claim) and page 1
 * (nothing left).
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace SignTaskUI
{
	/// <summary>
	/// 签到节点
	/// </summary>
	public class SignNode : GComponent
	{
		/// 教育系统数据
		public EducationData eduData;
		private SignData _signData;
		public SignData signData { get { return _signData; } }
		public Controller signStatus;
		public GList list;
		public GButton signBtn;
		public GTextField tipsLabel;
		public const string URL = "ui://tncknj2cw5dr6";

		public override void Dispose()
		{
			if (eduData != null)
			{
				eduData.claimSignAction -= claimSignAction;
			}
			eduData = null;
			base.Dispose();
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// These are set here so that assigning numItems in reloadByData can build and fill the
			// cells.
			list.itemProvider = cellItemProvider;
			list.itemRenderer = cellItemRenderer;
			signBtn.onClick.Add(signBtnEvent);
		}

		#region 加载数据
		/// 加载数据
		/// <param name="eduData"></param>
		public void reloadByData(EducationData eduData)
		{
			this.eduData = eduData;
			signBtn.text = Common.LocalizedStringForKey("签到", true);
			// _signData must be set before numItems, because the renderer passes it to every cell
			// for the highlight.
			_signData = this.eduData.canClaimSignData;
			list.numItems = this.eduData.signGroup.signDataArray.Count;
			checkSignDataView();
			tipsLabel.text = Common.LocalizedStringForKey("今日奖励已领取，别忘了明天再来噢！", true);
			this.eduData.claimSignAction += claimSignAction;
		}
		#endregion
		#region 列表刷新
		private string cellItemProvider(int index)
		{
			// The last index gets the long cell. For example, with 7 days, index 6 uses
			// SignLongCellNode and indices 0 to 5 use SignCellNode.
			if(index >= eduData.signGroup.signDataArray.Count - 1)
			{
				return SignLongCellNode.URL;
			}
			return SignCellNode.URL;
		}
		private void cellItemRenderer(int index, GObject obj)
		{
			SignData signData = eduData.signGroup.signDataArray[index];
			// This split must match the provider's split so that the cast fits the object built
			// for this index.
			if (index < eduData.signGroup.signDataArray.Count - 1)
			{
				SignCellNode tmp = (SignCellNode)obj;
				tmp.reloadByData(eduData, signData, _signData);
				return;
			}
			SignLongCellNode tmpLong = (SignLongCellNode)obj;
			tmpLong.reloadByData(eduData, signData, _signData);
		}
		#endregion
		private void signBtnEvent()
		{
			// When no day can be claimed, a click does nothing.
			if (_signData == null)
			{
				return;
			}
			GetRewardWindow windowUI = new GetRewardWindow(_signData);
			PopupManager.Instance.ShowWindow(windowUI);
		}
		private void checkSignDataView()
		{
			signStatus.selectedIndex = _signData != null ? 0 : 1;
		}
		private void claimSignAction(SignData signData)
		{
			// The argument is ignored; the claimable day is re-read from eduData and the view is
			// switched to match.
			_signData = eduData.canClaimSignData;
			checkSignDataView();
		}
		public static SignNode CreateInstance()
		{
			return (SignNode)UIPackage.CreateObject("SignTaskUI", "SignNode");
		}

		public SignNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			signStatus = GetControllerAt(0);
			list = (GList)GetChildAt(0);
			signBtn = (GButton)GetChildAt(1);
			tipsLabel = (GTextField)GetChildAt(2);
		}
	}
}
