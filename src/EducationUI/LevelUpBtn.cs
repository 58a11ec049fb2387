/*
 * Level-up button that, once built, attaches a looping skeleton effect to effectGraph and starts
 * with that graph hidden. The title text field is bound from child 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class LevelUpBtn : GButton
	{
		public GTextField titile;
		public GGraph effectGraph;
		public const string URL = "ui://i5c3g3lslv78tadiy3";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Runs after the base call, because that call assigns effectGraph through
			// ConstructFromXML.
			Spine.Unity.SkeletonAnimation animationNode1 = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_731", 1, this.effectGraph, false);
			animationNode1.setAnimation("ui1", true, 0, 0);
			this.effectGraph.visible = false;
		}

		public static LevelUpBtn CreateInstance()
		{
			return (LevelUpBtn)UIPackage.CreateObject("EducationUI", "LevelUpBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			titile = (GTextField)GetChildAt(1);
			effectGraph = (GGraph)GetChildAt(2);
		}
	}
}
