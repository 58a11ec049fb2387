/*
 * Typed wrapper for the EventNode4 component. The base build runs first, then the first five
 * children are bound in order to houseNode1 to houseNode5. Each cast succeeds only with HouseNode
 * registered.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EventNode4 : GComponent
	{
		public HouseNode houseNode1;
		public HouseNode houseNode2;
		public HouseNode houseNode3;
		public HouseNode houseNode4;
		public HouseNode houseNode5;
		public const string URL = "ui://i5c3g3lsa212tadj73";

		public static EventNode4 CreateInstance()
		{
			return (EventNode4)UIPackage.CreateObject("EducationUI", "EventNode4");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			houseNode1 = (HouseNode)GetChildAt(0);
			houseNode2 = (HouseNode)GetChildAt(1);
			houseNode3 = (HouseNode)GetChildAt(2);
			houseNode4 = (HouseNode)GetChildAt(3);
			houseNode5 = (HouseNode)GetChildAt(4);
		}
	}
}
