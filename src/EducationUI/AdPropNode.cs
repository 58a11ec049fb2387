/*
 * Binds a FairyGUI button from the EducationUI package to typed fields, so callers reach its
 * status controller, background and three text labels without index lookups.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class AdPropNode : GButton
	{
		public Controller status;
		public GImage bg;
		public GTextField titleLabel1;
		public GTextField titleLabel2;
		public GTextField timeLabel;
		public const string URL = "ui://i5c3g3ls6uoftadj21";

		public static AdPropNode CreateInstance()
		{
			return (AdPropNode)UIPackage.CreateObject("EducationUI", "AdPropNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are fetched by position, and index 1 is skipped; reordering the package
			// layout makes these casts throw at construction.
			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			titleLabel1 = (GTextField)GetChildAt(2);
			titleLabel2 = (GTextField)GetChildAt(3);
			timeLabel = (GTextField)GetChildAt(4);
		}
	}
}
