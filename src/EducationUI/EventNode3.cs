/*
 * Typed wrapper for the EventNode3 component. Once the base XML build has run, children 0 through
 * 4 are cast in display order to HouseNode and stored as houseNode1 through houseNode5.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EventNode3 : GComponent
	{
		public HouseNode houseNode1;
		public HouseNode houseNode2;
		public HouseNode houseNode3;
		public HouseNode houseNode4;
		public HouseNode houseNode5;
		public const string URL = "ui://i5c3g3lsnqpctadj5q";

		public static EventNode3 CreateInstance()
		{
			return (EventNode3)UIPackage.CreateObject("EducationUI", "EventNode3");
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
