/*
 * Wraps a FairyGUI component holding a single coin image; CreateInstance builds it from the
 * EducationUI package and ConstructFromXML binds child 0.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class CoinNode : GComponent
	{
		public GImage coinIcon;
		public const string URL = "ui://i5c3g3lse1wftadj1y";

		public static CoinNode CreateInstance()
		{
			return (CoinNode)UIPackage.CreateObject("EducationUI", "CoinNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			coinIcon = (GImage)GetChildAt(0);
		}
	}
}
