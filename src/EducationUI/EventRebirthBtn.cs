/*
 * Typed wrapper for the EventRebirthBtn button, bound the same way as EarnBtn. ConstructFromXML
 * binds child 0 as an image, child 1 as a text field and child 2 as a FreeNode2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EventRebirthBtn : GButton
	{
		public GImage bg;
		public GTextField titleLabel1;
		public FreeNode2 newIcon;
		public const string URL = "ui://i5c3g3lssv4ztadj6m";

		public static EventRebirthBtn CreateInstance()
		{
			return (EventRebirthBtn)UIPackage.CreateObject("EducationUI", "EventRebirthBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			titleLabel1 = (GTextField)GetChildAt(1);
			newIcon = (FreeNode2)GetChildAt(2);
		}
	}
}
