/*
 * Component wrapper for GoldNode that caches child 1 as the coin image and child 2 as the count
 * text, leaving child 0 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class GoldNode : GComponent
	{
		public GImage coinIcon;
		public GTextField countLabel;
		public const string URL = "ui://i5c3g3lsb324tadj1g";

		public static GoldNode CreateInstance()
		{
			return (GoldNode)UIPackage.CreateObject("EducationUI", "GoldNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			coinIcon = (GImage)GetChildAt(1);
			countLabel = (GTextField)GetChildAt(2);
		}
	}
}
