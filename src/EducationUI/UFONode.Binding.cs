/*
 * Binds UFONode's single GGraph child, saNode, which UFONode.cs uses to host its Spine skeleton
 * animation.
 */
using FairyGUI;
using UnityEngine;
using Spine.Unity;

namespace EducationUI
{
	public partial class UFONode : GComponent
	{
		public GGraph saNode;
		public const string URL = "ui://i5c3g3ls10rqvtadj69";

		public static UFONode CreateInstance()
		{
			return (UFONode)UIPackage.CreateObject("EducationUI", "UFONode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			saNode = (GGraph)GetChildAt(0);
		}
	}
}
