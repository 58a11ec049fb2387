/*
 * Wraps a "SettingUI" component whose first child is a ModifiedNameAdapterNode, giving typed
 * access to it after the XML layout is built.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class ModifiedNameMainNode : GComponent
	{
		public ModifiedNameAdapterNode adapterNode;

		public const string URL = "ui://oo5yv8k9c9dnw";

		public static ModifiedNameMainNode CreateInstance()
		{
			return (ModifiedNameMainNode)UIPackage.CreateObject("SettingUI", "ModifiedNameMainNode");
		}

		public ModifiedNameMainNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Index 0 must hold the adapter, because any other child type throws
			// InvalidCastException here.
			adapterNode = (ModifiedNameAdapterNode)this.GetChildAt(0);
		}
	}
}
