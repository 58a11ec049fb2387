/*
 * Wraps a "SettingUI" package component, exposing its first two children as a typed content node
 * and close button once the XML layout is built.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class ModifiedNameAdapterNode : GComponent
	{
		public ModifiedNameNode mainNode;
		public GButton closeButton;

		public const string URL = "ui://oo5yv8k9c9dnv";

		public static ModifiedNameAdapterNode CreateInstance()
		{
			return (ModifiedNameAdapterNode)UIPackage.CreateObject("SettingUI", "ModifiedNameAdapterNode");
		}

		public ModifiedNameAdapterNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The child order fixes these casts, so a reordered layout throws InvalidCastException
			// here.
			mainNode = (ModifiedNameNode)this.GetChildAt(0);
			closeButton = (GButton)this.GetChildAt(1);
		}
	}
}
