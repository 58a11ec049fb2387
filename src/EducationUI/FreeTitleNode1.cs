/*
 * Component wrapper for FreeTitleNode1 that binds its second child (index 1) as the title text
 * field and leaves child 0 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class FreeTitleNode1 : GComponent
	{
		public GTextField title;
		public const string URL = "ui://i5c3g3lsew0stadj0p";

		public static FreeTitleNode1 CreateInstance()
		{
			return (FreeTitleNode1)UIPackage.CreateObject("EducationUI", "FreeTitleNode1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(1);
		}
	}
}
