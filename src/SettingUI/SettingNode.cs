/*
 * Gives typed access to the settings panel of the SettingUI package. Once FairyGUI has built the
 * layout, ConstructFromXML takes the status controller and casts children 1 to 8 to their fields.
 * These casts, and the one in CreateInstance, hold only after SettingUIBinder.BindAll has
 * registered the custom classes.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	public class SettingNode : GComponent
	{
		public Controller status;
		public UserNameNode userNameNode;
		public GButton musicBtn;
		public GButton soundBtn;
		public GButton vibrationBtn;
		public GComboBox languageBtn;
		public GButton restireBtn;
		public GButton cancelSubscriptionBtn;
		public SupportButton supportBtn;

		public const string URL = "ui://oo5yv8k9h7o84";

		public static SettingNode CreateInstance()
		{
			return (SettingNode)UIPackage.CreateObject("SettingUI", "SettingNode");
		}

		public SettingNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// status pages are "ios" and "android". Child 0 is the unbound background.
			status = this.GetControllerAt(0);
			// The indices follow the layout's child order. If its children are reordered, a cast
			// here throws InvalidCastException.
			userNameNode = (UserNameNode)this.GetChildAt(1);
			musicBtn = (GButton)this.GetChildAt(2);
			soundBtn = (GButton)this.GetChildAt(3);
			vibrationBtn = (GButton)this.GetChildAt(4);
			languageBtn = (GComboBox)this.GetChildAt(5);
			restireBtn = (GButton)this.GetChildAt(6);
			cancelSubscriptionBtn = (GButton)this.GetChildAt(7);
			supportBtn = (SupportButton)this.GetChildAt(8);
		}
	}
}
