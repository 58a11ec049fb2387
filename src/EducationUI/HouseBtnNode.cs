/*
 * Component wrapper for HouseBtnNode. ConstructFromXML caches the first controller as goldStatus
 * and children 0 to 3 as two background images, a gold icon and a title text field. All of this
 * happens after base.ConstructFromXML has created the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class HouseBtnNode : GComponent
	{
		public Controller goldStatus;
		public GImage bg1;
		public GImage bg;
		public GImage goldIcon;
		public GTextField titleLabel;
		public const string URL = "ui://i5c3g3lsoqmctadj33";

		public static HouseBtnNode CreateInstance()
		{
			return (HouseBtnNode)UIPackage.CreateObject("EducationUI", "HouseBtnNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			goldStatus = GetControllerAt(0);
			bg1 = (GImage)GetChildAt(0);
			bg = (GImage)GetChildAt(1);
			goldIcon = (GImage)GetChildAt(2);
			titleLabel = (GTextField)GetChildAt(3);
		}
	}
}
