/*
 * A button from the "SettingUI" package that exposes its first child as a typed background image
 * once the XML layout is built.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class SupportButton : GButton
	{
		public GImage bg;

		public const string URL = "ui://oo5yv8k9cabzc";

		public static SupportButton CreateInstance()
		{
			return (SupportButton)UIPackage.CreateObject("SettingUI", "SupportButton");
		}

		public SupportButton()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg = (GImage)this.GetChildAt(0);
		}
	}
}
