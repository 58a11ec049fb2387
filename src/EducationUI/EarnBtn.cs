/*
 * Typed wrapper for the EarnBtn button of the EducationUI package. CreateInstance builds it from
 * the package, and ConstructFromXML caches its first three children by display index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EarnBtn : GButton
	{
		public GImage bg;
		public GTextField titleLabel1;
		public FreeNode2 newIcon;
		public const string URL = "ui://i5c3g3lssvsntadj6t";

		public static EarnBtn CreateInstance()
		{
			return (EarnBtn)UIPackage.CreateObject("EducationUI", "EarnBtn");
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
