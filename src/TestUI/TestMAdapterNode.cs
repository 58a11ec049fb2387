/*
 * Container used by TestNode: a close button, the list of debug actions and a label where TestNode
 * writes the application version, each fetched by child index in ConstructFromXML, so the editor's
 * child order must match.
 */
using ETModel;

namespace TestUI
{
	public class TestMAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.GButton closeButton;
		public FairyGUI.GList list;
		public FairyGUI.GTextField versionLabel;
		public const string URL = "ui://szy81fhdojsc0";

		public static TestMAdapterNode CreateInstance()
		{
			return (TestMAdapterNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestMAdapterNode");
		}

		public TestMAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.closeButton = (FairyGUI.GButton)this.GetChildAt(0);
			this.list = (FairyGUI.GList)this.GetChildAt(1);
			this.versionLabel = (FairyGUI.GTextField)this.GetChildAt(2);
		}
	}
}
