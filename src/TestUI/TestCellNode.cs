/*
 * A button cell of the TestUI debug list whose title TestNode writes; child 0 is its background
 * image, bound by index after the XML is built.
 */
using ETModel;

namespace TestUI
{
	public class TestCellNode : FairyGUI.GButton
	{
		public FairyGUI.GImage bg;
		public const string URL = "ui://szy81fhdojsc1";

		public static TestCellNode CreateInstance()
		{
			return (TestCellNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestCellNode");
		}

		public TestCellNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
		}
	}
}
