using FairyGUI;

namespace LevelUpInfoUI
{
    public class LevelUpInfoUIBinder
    {
        /// <summary>
        /// Run before creating any LevelUpInfoUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(LevelUpInfoAdapterNode.URL, typeof(LevelUpInfoAdapterNode));
            UIObjectFactory.SetPackageItemExtension(LevelUpInfoMainNode.URL, typeof(LevelUpInfoMainNode));
            UIObjectFactory.SetPackageItemExtension(LevelUpInfoNode.URL, typeof(LevelUpInfoNode));
        }
    }
}
