using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EarnUI
{
	/// <summary>
	/// The root of the earn shop window: its adapter at child 0.
	/// </summary>
	public class EarnMainNode : GComponent
	{
		public EarnAdapterNodeNode adapterNode;
		public const string URL = "ui://tge8ny47w5dr0";

		public static EarnMainNode CreateInstance()
		{
			return (EarnMainNode)UIPackage.CreateObject("EarnUI", "EarnMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (EarnAdapterNodeNode)GetChildAt(0);
		}
	}
}
