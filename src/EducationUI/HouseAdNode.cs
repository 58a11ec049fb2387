/*
 * Component wrapper for HouseAdNode. Once the base has built the children, it binds the first
 * three in order as background image, gold icon image and title text field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class HouseAdNode : GComponent
	{
		public GImage bg;
		public GImage goldIcon;
		public GTextField titleLabel;
		public const string URL = "ui://i5c3g3lshndotadj5g";

		public static HouseAdNode CreateInstance()
		{
			return (HouseAdNode)UIPackage.CreateObject("EducationUI", "HouseAdNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			goldIcon = (GImage)GetChildAt(1);
			titleLabel = (GTextField)GetChildAt(2);
		}
	}
}
