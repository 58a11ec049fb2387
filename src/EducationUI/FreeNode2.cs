/*
 * Component wrapper for FreeNode2 that caches its first transition as ani. EarnBtn and
 * EventRebirthBtn each hold one of these at child index 2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class FreeNode2 : GComponent
	{
		public Transition ani;
		public const string URL = "ui://i5c3g3lsew0stadj0r";

		public static FreeNode2 CreateInstance()
		{
			return (FreeNode2)UIPackage.CreateObject("EducationUI", "FreeNode2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			ani = GetTransitionAt(0);
		}
	}
}
