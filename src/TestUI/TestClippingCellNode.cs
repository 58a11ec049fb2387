/*
 * Wraps a component made of two graph shapes, a background and a second graph, bound from children
 * 0 and 1; the casts throw if the package reorders or retypes those children.
 */
using ETModel;

namespace TestUI
{
	public class TestClippingCellNode : FairyGUI.GComponent
	{
		public FairyGUI.GGraph background;
		public FairyGUI.GGraph graph;
		public const string URL = "ui://szy81fhdwjnxe";

		public static TestClippingCellNode CreateInstance()
		{
			return (TestClippingCellNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestClippingCellNode");
		}

		public TestClippingCellNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GGraph)this.GetChildAt(0);
			this.graph = (FairyGUI.GGraph)this.GetChildAt(1);
		}
	}
}
