/*
 * Wraps a component pairing a coin image with a count label, both bound by child position after
 * base XML construction has created the children.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class CoinShowNode : GComponent
	{
		public GImage coinIcon;
		public GTextField countLabel;
		public const string URL = "ui://i5c3g3lse1wftadj1z";

		public static CoinShowNode CreateInstance()
		{
			return (CoinShowNode)UIPackage.CreateObject("EducationUI", "CoinShowNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			coinIcon = (GImage)GetChildAt(0);
			countLabel = (GTextField)GetChildAt(1);
		}
	}
}
