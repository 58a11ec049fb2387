/*
 * Binds a component holding a MenuNewGetNode at child 0 plus two transitions, ani and hideAni,
 * read from transition slots 0 and 1 in that order.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class DisasterGetNewAdapterNode : GComponent
	{
		public MenuNewGetNode node;
		public Transition ani;
		public Transition hideAni;
		public const string URL = "ui://i5c3g3ls93vqtadj6b";

		public static DisasterGetNewAdapterNode CreateInstance()
		{
			return (DisasterGetNewAdapterNode)UIPackage.CreateObject("EducationUI", "DisasterGetNewAdapterNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			node = (MenuNewGetNode)GetChildAt(0);
			ani = GetTransitionAt(0);
			hideAni = GetTransitionAt(1);
		}
	}
}
