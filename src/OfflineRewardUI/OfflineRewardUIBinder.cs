using FairyGUI;

namespace OfflineRewardUI
{
    public class OfflineRewardUIBinder
    {
        /// <summary>
        /// Run before creating any OfflineRewardUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(OfflineRewardAdapterNode.URL, typeof(OfflineRewardAdapterNode));
            UIObjectFactory.SetPackageItemExtension(OfflineRewardMainNode.URL, typeof(OfflineRewardMainNode));
            UIObjectFactory.SetPackageItemExtension(OfflineRewardNode.URL, typeof(OfflineRewardNode));
        }
    }
}
