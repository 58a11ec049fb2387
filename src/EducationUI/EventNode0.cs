/*
 * Typed wrapper for the EventNode0 component. ConstructFromXML runs the base XML build first, then
 * binds the first five children, in display order, to houseNode1 through houseNode5. That cast
 * needs HouseNode to be registered.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EventNode0 : GComponent
	{
		public HouseNode houseNode1;
		public HouseNode houseNode2;
		public HouseNode houseNode3;
		public HouseNode houseNode4;
		public HouseNode houseNode5;
		public const string URL = "ui://i5c3g3lsmc3stadj1r";

		public static EventNode0 CreateInstance()
		{
			return (EventNode0)UIPackage.CreateObject("EducationUI", "EventNode0");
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
