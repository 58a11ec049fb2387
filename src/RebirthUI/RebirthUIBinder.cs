using FairyGUI;

namespace RebirthUI
{
    public class RebirthUIBinder
    {
        /// <summary>
        /// Run before creating any RebirthUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(RebirthAdapterNode.URL, typeof(RebirthAdapterNode));
            UIObjectFactory.SetPackageItemExtension(RebirthMainNode.URL, typeof(RebirthMainNode));
            UIObjectFactory.SetPackageItemExtension(RebirthNode.URL, typeof(RebirthNode));
        }
    }
}
