/*
 * Binds a TestUI component holding a back button and a TestListClippingNode, which are looked up
 * as children 0 and 1 once the base class has built the layout from XML.
 */
using ETModel;

namespace TestUI
{
	public class TestAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.GButton backButton;
		public TestListClippingNode clippingNode;
		public const string URL = "ui://szy81fhdsq6i2";

		public static TestAdapterNode CreateInstance()
		{
			return (TestAdapterNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestAdapterNode");
		}

		public TestAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.backButton = (FairyGUI.GButton)this.GetChildAt(0);
			this.clippingNode = (TestListClippingNode)this.GetChildAt(1);
		}
	}
}
