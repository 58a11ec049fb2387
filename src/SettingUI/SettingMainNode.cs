/*
 * Wraps a "SettingUI" component whose first child is a SettingAdapterNode, cast to a typed field
 * after XML construction.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class SettingMainNode : GComponent
	{
		public SettingAdapterNode adapterNode;

		public const string URL = "ui://oo5yv8k9qqb0r";

		public static SettingMainNode CreateInstance()
		{
			return (SettingMainNode)UIPackage.CreateObject("SettingUI", "SettingMainNode");
		}

		public SettingMainNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			// The base call must run first, because it creates the children read below.
			base.ConstructFromXML(xml);
			
			adapterNode = (SettingAdapterNode)this.GetChildAt(0);
		}
	}
}
