/*
 * Component wrapper for GoldDropNode. Its only bound child is the text field at index 0, cached as
 * countLabel after the base XML build.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class GoldDropNode : GComponent
	{
		public GTextField countLabel;
		public const string URL = "ui://i5c3g3ls6uoftadj25";

		public static GoldDropNode CreateInstance()
		{
			return (GoldDropNode)UIPackage.CreateObject("EducationUI", "GoldDropNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			countLabel = (GTextField)GetChildAt(0);
		}
	}
}
