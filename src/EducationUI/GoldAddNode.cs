/*
 * Label wrapper for GoldAddNode that caches children 0, 2 and 3 as background image, count text
 * and icon graph. Child 1 is skipped, so the indices are not contiguous.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class GoldAddNode : GLabel
	{
		public GImage bg;
		public GTextField countLabel;
		public GGraph iconNode;
		public const string URL = "ui://i5c3g3lsqeu3tadj6y";

		public static GoldAddNode CreateInstance()
		{
			return (GoldAddNode)UIPackage.CreateObject("EducationUI", "GoldAddNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			countLabel = (GTextField)GetChildAt(2);
			iconNode = (GGraph)GetChildAt(3);
		}
	}
}
