/*
 * Binds TopNode's two controllers, sixteen children and one transition to typed fields in FairyGUI
 * child order 0 to 15. The TopNode.cs partial drives them, wiring the prop nodes to timers and
 * click events and playing levelUpAni.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class TopNode : GComponent
	{
		public Controller levelUpStatus;
		public Controller hadGem;
		public GoldAddNode goldNode;
		public LevelInfoNode levelInfoNode;
		public LevelUpBtn levelUpBtn;
		public GButton settingBtn;
		public AdPropNode outputPropNode;
		public AdPropNode1 speedupPropNode;
		public GGraph tempXY1;
		public GGraph tempXY2;
		public GGraph tempXY3;
		public GemAddNode gemNode;
		public TrialNode trialNode;
		public GButton testButton;
		public RankButton rankBtn;
		public EarnBtn earnBtn;
		public SignTaskBtn signTaskBtn;
		public EventRebirthBtn rebirthBtn;
		public Transition levelUpAni;
		public const string URL = "ui://i5c3g3lslv78tadiy4";

		public static TopNode CreateInstance()
		{
			return (TopNode)UIPackage.CreateObject("EducationUI", "TopNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			levelUpStatus = GetControllerAt(0);
			hadGem = GetControllerAt(1);
			goldNode = (GoldAddNode)GetChildAt(0);
			levelInfoNode = (LevelInfoNode)GetChildAt(1);
			levelUpBtn = (LevelUpBtn)GetChildAt(2);
			settingBtn = (GButton)GetChildAt(3);
			outputPropNode = (AdPropNode)GetChildAt(4);
			speedupPropNode = (AdPropNode1)GetChildAt(5);
			// The tempXY graphs mark gold drop start points; TopNode.cs finds them by the names
			// tempXY1 to tempXY3 through GetChild, so their names matter as well as their order.
			tempXY1 = (GGraph)GetChildAt(6);
			tempXY2 = (GGraph)GetChildAt(7);
			tempXY3 = (GGraph)GetChildAt(8);
			gemNode = (GemAddNode)GetChildAt(9);
			trialNode = (TrialNode)GetChildAt(10);
			testButton = (GButton)GetChildAt(11);
			rankBtn = (RankButton)GetChildAt(12);
			earnBtn = (EarnBtn)GetChildAt(13);
			signTaskBtn = (SignTaskBtn)GetChildAt(14);
			rebirthBtn = (EventRebirthBtn)GetChildAt(15);
			levelUpAni = GetTransitionAt(0);
		}
	}
}
