/*
 * Outer component wrapping a single DisasterGetNewAdapterNode; the cast at construction requires
 * the package to create child 0 as that adapter type.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class DisasterGetNewMainNode : GComponent
	{
		public DisasterGetNewAdapterNode adapterNode;
		public const string URL = "ui://i5c3g3ls93vqtadj6a";

		public static DisasterGetNewMainNode CreateInstance()
		{
			return (DisasterGetNewMainNode)UIPackage.CreateObject("EducationUI", "DisasterGetNewMainNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (DisasterGetNewAdapterNode)GetChildAt(0);
		}
	}
}
