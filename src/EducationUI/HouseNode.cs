/*
 * Component wrapper for HouseNode. ConstructFromXML caches its first controller, its first
 * transition and children 0 through 7, including a TouchEffectNode at index 4 and a HouseBtn at
 * index 7. Those two casts need their types registered by EducationUIBinder.BindAll. The fixed
 * indices tie this class to the component's child order in the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class HouseNode : GComponent
	{
		public Controller status;
		public GGraph btnSizeNode;
		public GLoader houseNode1;
		public GGraph topHoleNode;
		public GGraph holeNode;
		public TouchEffectNode touchEffectNode;
		public GGraph body1;
		public GGraph body2;
		public HouseBtn showBtn;
		public Transition touchAni;
		public const string URL = "ui://i5c3g3lsth0rtadj1m";

		public static HouseNode CreateInstance()
		{
			return (HouseNode)UIPackage.CreateObject("EducationUI", "HouseNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			btnSizeNode = (GGraph)GetChildAt(0);
			houseNode1 = (GLoader)GetChildAt(1);
			topHoleNode = (GGraph)GetChildAt(2);
			holeNode = (GGraph)GetChildAt(3);
			touchEffectNode = (TouchEffectNode)GetChildAt(4);
			body1 = (GGraph)GetChildAt(5);
			body2 = (GGraph)GetChildAt(6);
			showBtn = (HouseBtn)GetChildAt(7);
			touchAni = GetTransitionAt(0);
		}
	}
}
