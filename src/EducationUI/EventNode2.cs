/*
 * Typed wrapper for the EventNode2 component. ConstructFromXML lets the base build the children,
 * then caches indices 0 to 4, in order, as houseNode1 to houseNode5. Each relies on HouseNode
 * being registered.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EventNode2 : GComponent
	{
		public HouseNode houseNode1;
		public HouseNode houseNode2;
		public HouseNode houseNode3;
		public HouseNode houseNode4;
		public HouseNode houseNode5;
		public const string URL = "ui://i5c3g3lsmow2tadj4x";

		public static EventNode2 CreateInstance()
		{
			return (EventNode2)UIPackage.CreateObject("EducationUI", "EventNode2");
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
