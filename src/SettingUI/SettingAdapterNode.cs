/*
 * Wraps a "SettingUI" component holding a full-screen close button, a SettingNode and a second
 * close button, cast from its children in layout order after XML construction.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class SettingAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public SettingNode mainNode;
		public GButton closeButton;

		public const string URL = "ui://oo5yv8k9h7o83";

		public static SettingAdapterNode CreateInstance()
		{
			return (SettingAdapterNode)UIPackage.CreateObject("SettingUI", "SettingAdapterNode");
		}

		public SettingAdapterNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children 0 to 2 must stay in this order, since a mismatch throws
			// InvalidCastException.
			fullScreenCloseButton = (GButton)this.GetChildAt(0);
			mainNode = (SettingNode)this.GetChildAt(1);
			closeButton = (GButton)this.GetChildAt(2);
		}
	}
}
