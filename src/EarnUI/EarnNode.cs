using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EarnUI
{
	/// <summary>
	/// The earn shop: two tabs (permanent bonuses, power props, the pages of status) over the list
	/// of offers (EarnCellNode items).
	/// </summary>
	public class EarnNode : GComponent
	{
		public Controller status;
		public GButton tabBtn1;
		public GButton tabBtn2;
		public GList list;
		public const string URL = "ui://tge8ny47w5dr1";

		public static EarnNode CreateInstance()
		{
			return (EarnNode)UIPackage.CreateObject("EarnUI", "EarnNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			tabBtn1 = (GButton)GetChildAt(0);
			tabBtn2 = (GButton)GetChildAt(1);
			list = (GList)GetChildAt(2);
		}
	}
}
