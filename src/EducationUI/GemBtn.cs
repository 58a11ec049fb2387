/*
 * Button wrapper for GemBtn. After the base build, it binds its first three children, in display
 * order, as background image, icon image and title text field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class GemBtn : GButton
	{
		public GImage bg;
		public GImage iconNode;
		public GTextField titleLabel;
		public const string URL = "ui://i5c3g3lsq61itadj6j";

		public static GemBtn CreateInstance()
		{
			return (GemBtn)UIPackage.CreateObject("EducationUI", "GemBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			iconNode = (GImage)GetChildAt(1);
			titleLabel = (GTextField)GetChildAt(2);
		}
	}
}
