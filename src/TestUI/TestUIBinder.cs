/*
 * Each call maps a package item URL to a class, so FairyGUI builds that subclass and runs its
 * ConstructFromXML whenever the item is created; BindAll must run before these items are created,
 * or the casts in CreateInstance fail.
 */
using FairyGUI;

namespace TestUI
{
	public class TestUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(TestMAdapterNode.URL, typeof(TestMAdapterNode));
			UIObjectFactory.SetPackageItemExtension(TestCellNode.URL, typeof(TestCellNode));
			UIObjectFactory.SetPackageItemExtension(TestMainNode.URL, typeof(TestMainNode));
			UIObjectFactory.SetPackageItemExtension(TestNode.URL, typeof(TestNode));
			UIObjectFactory.SetPackageItemExtension(TestAdapterNode.URL, typeof(TestAdapterNode));
			UIObjectFactory.SetPackageItemExtension(TestListClippingNode.URL, typeof(TestListClippingNode));
			UIObjectFactory.SetPackageItemExtension(TestClippingCellNode.URL, typeof(TestClippingCellNode));
		}
	}
}
