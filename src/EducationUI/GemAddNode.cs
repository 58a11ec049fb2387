/*
 * Label wrapper for GemAddNode. After the base build, it caches the first controller plus children
 * 0, 2, 3 and 4 as background, add button, count text and icon graph, skipping child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class GemAddNode : GLabel
	{
		public Controller addStatus;
		public GImage bg;
		public GButton addBtn;
		public GTextField countLabel;
		public GGraph iconNode;
		public const string URL = "ui://i5c3g3lsid5ytadj6q";

		public static GemAddNode CreateInstance()
		{
			return (GemAddNode)UIPackage.CreateObject("EducationUI", "GemAddNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			addStatus = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			addBtn = (GButton)GetChildAt(2);
			countLabel = (GTextField)GetChildAt(3);
			iconNode = (GGraph)GetChildAt(4);
		}
	}
}
