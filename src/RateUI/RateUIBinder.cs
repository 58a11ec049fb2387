using FairyGUI;

namespace RateUI
{
    public class RateUIBinder
    {
        /// <summary>
        /// Run before creating any RateUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(RateAdapterNode.URL, typeof(RateAdapterNode));
            UIObjectFactory.SetPackageItemExtension(RateMainNode.URL, typeof(RateMainNode));
            UIObjectFactory.SetPackageItemExtension(RateNode.URL, typeof(RateNode));
        }
    }
}
