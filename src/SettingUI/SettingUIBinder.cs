/*
 * Tells FairyGUI's UIObjectFactory which SettingUI class to build for each package item URL.
 * Creating those items, directly or as children of a layout, then yields these subclasses and runs
 * their ConstructFromXML overrides. Each call only records a mapping, so the order of the lines
 * does not matter.
 */
using FairyGUI;

namespace SettingUI
{
	public class SettingUIBinder
	{
		/// <summary>
		/// Run before creating any SettingUI item, or the casts to these classes fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ModifiedNameAdapterNode.URL, typeof(ModifiedNameAdapterNode));
			UIObjectFactory.SetPackageItemExtension(ModifiedNameMainNode.URL, typeof(ModifiedNameMainNode));
			UIObjectFactory.SetPackageItemExtension(ModifiedNameNode.URL, typeof(ModifiedNameNode));
			UIObjectFactory.SetPackageItemExtension(SettingAdapterNode.URL, typeof(SettingAdapterNode));
			UIObjectFactory.SetPackageItemExtension(SettingMainNode.URL, typeof(SettingMainNode));
			UIObjectFactory.SetPackageItemExtension(SettingNode.URL, typeof(SettingNode));
			UIObjectFactory.SetPackageItemExtension(SupportButton.URL, typeof(SupportButton));
			UIObjectFactory.SetPackageItemExtension(UserNameNode.URL, typeof(UserNameNode));
		}
	}
}
