/*
 * A FairyGUI button built from the EducationUI package's "rankBtn" item, which binds its first
 * three children to typed fields when constructed from XML.
 */
namespace EducationUI
{
	using FairyGUI;
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI.Utils;
	using DG.Tweening.Core;
	using DG.Tweening.Plugins.Core.PathCore;
	using DG.Tweening.Plugins.Options;


	public class rankBtn : GButton
	{
		public GImage bg;
		public GTextField titleLabel1;
		public FreeNode2 newIcon;
		public const string URL = "ui://i5c3g3lszbjktadj6w";

		public static rankBtn CreateInstance()
		{
			return (rankBtn)UIPackage.CreateObject("EducationUI", "rankBtn");
		}

		public rankBtn()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are bound by index, so these casts assume the component's child order; any
			// reordering breaks them.
			bg = (GImage)this.GetChildAt(0);
			titleLabel1 = (GTextField)this.GetChildAt(1);
			newIcon = (FreeNode2)this.GetChildAt(2);
		}
	}
}
