using FairyGUI;

namespace EarnUI
{
	public class EarnUIBinder
	{
		/// <summary>
		/// Run before creating any EarnUI item, or the casts to these classes fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(EarnAdapterNodeNode.URL, typeof(EarnAdapterNodeNode));
			UIObjectFactory.SetPackageItemExtension(EarnCellNode.URL, typeof(EarnCellNode));
			UIObjectFactory.SetPackageItemExtension(EarnGetAdapterNode.URL, typeof(EarnGetAdapterNode));
			UIObjectFactory.SetPackageItemExtension(EarnGetNode.URL, typeof(EarnGetNode));
			UIObjectFactory.SetPackageItemExtension(EarnNode.URL, typeof(EarnNode));
			UIObjectFactory.SetPackageItemExtension(EarnGetMainNode.URL, typeof(EarnGetMainNode));
			UIObjectFactory.SetPackageItemExtension(EarnMainNode.URL, typeof(EarnMainNode));
		}
	}
}
