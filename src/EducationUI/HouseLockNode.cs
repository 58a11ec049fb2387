/*
 * Component wrapper for HouseLockNode that binds child 0 as background, child 1 as title text and
 * child 3 as gold icon. Child 2 is skipped, and unlike HouseBtnNode the title comes before the
 * icon.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class HouseLockNode : GComponent
	{
		public GImage bg;
		public GTextField titleLabel;
		public GImage goldIcon;
		public const string URL = "ui://i5c3g3lsoqmctadj34";

		public static HouseLockNode CreateInstance()
		{
			return (HouseLockNode)UIPackage.CreateObject("EducationUI", "HouseLockNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			goldIcon = (GImage)GetChildAt(3);
		}
	}
}
