/*
 * Binds TabBtn's loader background, two title labels, a FreeNode2 tips node and a movie clip from
 * children 0 to 4 in order; the other TabBtn partial adds behaviour.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class TabBtn : GButton
	{
		public GLoader bg;
		public GTextField titleLabel;
		public GTextField titleLabel1;
		public FreeNode2 tipsNode;
		public GMovieClip newNode;
		public const string URL = "ui://i5c3g3lsb09ptadj32";

		public static TabBtn CreateInstance()
		{
			return (TabBtn)UIPackage.CreateObject("EducationUI", "TabBtn");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GLoader)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			titleLabel1 = (GTextField)GetChildAt(2);
			tipsNode = (FreeNode2)GetChildAt(3);
			newNode = (GMovieClip)GetChildAt(4);
		}
	}
}
