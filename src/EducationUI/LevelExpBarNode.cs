/*
 * Progress bar wrapper for LevelExpBarNode. It keeps GProgressBar's own behavior and also caches
 * child 0 as the background image bg.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class LevelExpBarNode : GProgressBar
	{
		public GImage bg;
		public const string URL = "ui://i5c3g3lslv78tadiy1";

		public static LevelExpBarNode CreateInstance()
		{
			return (LevelExpBarNode)UIPackage.CreateObject("EducationUI", "LevelExpBarNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
		}
	}
}
