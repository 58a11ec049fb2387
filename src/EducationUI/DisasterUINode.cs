/*
 * Binds a component with one controller, buffStatus, and two images, speedIcon and autoIcon, taken
 * from children 0 and 1 after base construction.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;

	using FairyGUI;
	
	public partial class DisasterUINode : GComponent
	{
		public Controller buffStatus;
		public GImage speedIcon;
		public GImage autoIcon;
		public const string URL = "ui://i5c3g3lsqkfgtadj6l";

		public static DisasterUINode CreateInstance()
		{
			return (DisasterUINode)UIPackage.CreateObject("EducationUI", "DisasterUINode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			buffStatus = GetControllerAt(0);
			speedIcon = (GImage)GetChildAt(0);
			autoIcon = (GImage)GetChildAt(1);
		}
	}
}
