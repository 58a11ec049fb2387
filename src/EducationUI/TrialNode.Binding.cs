namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class TrialNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public TrialTitleNode titleNode;
		public GTextField timeLabel;
		public TrialDescNode descNode;
		public TrialAniNode aniNode;
		public Transition ani;
		public Transition showAni;
		public const string URL = "ui://i5c3g3lsqeu3tadj6z";

		public static TrialNode CreateInstance()
		{
			return (TrialNode)UIPackage.CreateObject("EducationUI", "TrialNode");
		}

		/// <summary>
		/// Bound by index. The status controller is set straight from trialGroup.status, so its
		/// pages follow those values.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			titleNode = (TrialTitleNode)GetChildAt(1);
			timeLabel = (GTextField)GetChildAt(2);
			descNode = (TrialDescNode)GetChildAt(3);
			aniNode = (TrialAniNode)GetChildAt(4);
			ani = GetTransitionAt(0);
			showAni = GetTransitionAt(1);
		}
	}
}
