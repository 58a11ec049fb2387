/*
 * Pairs a list with a background graph and a mask graph, taken from children 0, 1 and 2 after the
 * base class builds the display tree from XML; TestAdapterNode holds one as its second child.
 */
using ETModel;

namespace TestUI
{
	public class TestListClippingNode : FairyGUI.GComponent
	{
		public FairyGUI.GGraph background;
		public FairyGUI.GList list;
		public FairyGUI.GGraph maskGraph;
		public const string URL = "ui://szy81fhdwjnxd";

		public static TestListClippingNode CreateInstance()
		{
			return (TestListClippingNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestListClippingNode");
		}

		public TestListClippingNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GGraph)this.GetChildAt(0);
			this.list = (FairyGUI.GList)this.GetChildAt(1);
			this.maskGraph = (FairyGUI.GGraph)this.GetChildAt(2);
		}
	}
}
