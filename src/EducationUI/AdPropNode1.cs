/*
 * Binds a button like AdPropNode but with a second controller, eventStatus, and one title label,
 * again skipping child index 1.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class AdPropNode1 : GButton
	{
		public Controller status;
		public Controller eventStatus;
		public GImage bg;
		public GTextField titleLabel1;
		public GTextField timeLabel;
		public const string URL = "ui://i5c3g3lsoqmctadj44";

		public static AdPropNode1 CreateInstance()
		{
			return (AdPropNode1)UIPackage.CreateObject("EducationUI", "AdPropNode1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			// TopNode selects this controller's page by the current scene name, so its page names
			// must match scene names.
			eventStatus = GetControllerAt(1);
			bg = (GImage)GetChildAt(0);
			titleLabel1 = (GTextField)GetChildAt(2);
			timeLabel = (GTextField)GetChildAt(3);
		}
	}
}
