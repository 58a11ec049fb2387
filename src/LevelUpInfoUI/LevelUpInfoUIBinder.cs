using FairyGUI;

namespace LevelUpInfoUI
{
    public class LevelUpInfoUIBinder
    {
        /// <summary>
        /// These calls can run in any order, but all must run before the first item is created.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://lvinfo01a0", typeof(LevelUpInfoAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://lvinfo01m0", typeof(LevelUpInfoMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://lvinfo01n0", typeof(LevelUpInfoNode));
        }
    }
}
