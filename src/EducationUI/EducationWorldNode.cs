/*
 * Typed wrapper for the EducationWorldNode component. After the base builds its children from XML,
 * ConstructFromXML caches one controller and seventeen children by display index into named
 * fields. The child order is a contract with the package layout: the five event nodes sit at
 * indices 2 through 6 and the five house buttons at 10 through 14. Reordering children in the
 * editor shifts every later index and makes these casts throw or bind the wrong object.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EducationWorldNode : GComponent
	{
		public Controller eventStatus;
		public GComponent disasterBotNode;
		public GComponent disasterEffectNode1;
		public EventNode0 eventNode0;
		public EventNode1 eventNode1;
		public EventNode2 eventNode2;
		public EventNode3 eventNode3;
		public EventNode4 eventNode4;
		public GComponent humanNode;
		public GComponent disasterEffectNode;
		public GComponent disasterNode;
		public HouseBtn houseBtn1;
		public HouseBtn houseBtn2;
		public HouseBtn houseBtn3;
		public HouseBtn houseBtn4;
		public HouseBtn houseBtn5;
		public TapTipsNode tapTipsNode;
		public TapTipsNode tapTipsNode1;
		public const string URL = "ui://i5c3g3lsk7agtadixz";

		public static EducationWorldNode CreateInstance()
		{
			return (EducationWorldNode)UIPackage.CreateObject("EducationUI", "EducationWorldNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers are indexed separately from children, so this index 0 does not clash
			// with disasterBotNode at child index 0.
			eventStatus = GetControllerAt(0);
			disasterBotNode = (GComponent)GetChildAt(0);
			disasterEffectNode1 = (GComponent)GetChildAt(1);
			eventNode0 = (EventNode0)GetChildAt(2);
			eventNode1 = (EventNode1)GetChildAt(3);
			eventNode2 = (EventNode2)GetChildAt(4);
			eventNode3 = (EventNode3)GetChildAt(5);
			eventNode4 = (EventNode4)GetChildAt(6);
			humanNode = (GComponent)GetChildAt(7);
			disasterEffectNode = (GComponent)GetChildAt(8);
			disasterNode = (GComponent)GetChildAt(9);
			houseBtn1 = (HouseBtn)GetChildAt(10);
			houseBtn2 = (HouseBtn)GetChildAt(11);
			houseBtn3 = (HouseBtn)GetChildAt(12);
			houseBtn4 = (HouseBtn)GetChildAt(13);
			houseBtn5 = (HouseBtn)GetChildAt(14);
			tapTipsNode = (TapTipsNode)GetChildAt(15);
			tapTipsNode1 = (TapTipsNode)GetChildAt(16);
		}
	}
}
