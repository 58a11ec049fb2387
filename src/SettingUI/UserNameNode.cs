using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace SettingUI
{
	/// <summary>
	/// The player's name in an input field, shown in the settings and in the rename panel.
	/// </summary>
	public class UserNameNode : GComponent
	{
		public GTextInput userNameLabel;

		public const string URL = "ui://oo5yv8k9c9dnu";

		public static UserNameNode CreateInstance()
		{
			return (UserNameNode)UIPackage.CreateObject("SettingUI", "UserNameNode");
		}

		public UserNameNode()
		{
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			userNameLabel = (GTextInput)this.GetChildAt(1);
		}
	}
}
