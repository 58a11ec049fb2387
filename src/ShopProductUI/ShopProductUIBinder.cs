using FairyGUI;
namespace ShopProductUI
{
	public class ShopProductUIBinder
	{
		/// <summary>
		/// Run before creating any ShopProductUI item, or the casts to these classes fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ShopProductAdapterNode.URL, typeof(ShopProductAdapterNode));
			UIObjectFactory.SetPackageItemExtension(ShopProductCellNode.URL, typeof(ShopProductCellNode));
			UIObjectFactory.SetPackageItemExtension(ShopProductMainNode.URL, typeof(ShopProductMainNode));
			UIObjectFactory.SetPackageItemExtension(ShopProductNode.URL, typeof(ShopProductNode));
		}
	}
}
