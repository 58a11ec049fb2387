/*
 * Wraps the rename panel, taking its title, name entry node and button by child index after
 * FairyGUI builds it.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class ModifiedNameNode : GComponent
	{
		public GTextField titleLabel;
		public UserNameNode modifiedUserNameNode;
		public GButton freeBtn;

		public const string URL = "ui://oo5yv8k9c9dnx";

		public static ModifiedNameNode CreateInstance()
		{
			return (ModifiedNameNode)UIPackage.CreateObject("SettingUI", "ModifiedNameNode");
		}

		public ModifiedNameNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// freeBtn is a ButtonUI AdButton instance; the window casts it.
			titleLabel = (GTextField)this.GetChildAt(1);
			// Succeeds only if the item at index 2 was created as a UserNameNode.
			modifiedUserNameNode = (UserNameNode)this.GetChildAt(2);
			freeBtn = (GButton)this.GetChildAt(3);
		}
	}
}
