using FairyGUI;

namespace RebirthUI
{
    public class RebirthUIBinder
    {
        /// <summary>
        /// These calls can run in any order, but all must run before the first item is created.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://rebirt01a0", typeof(RebirthAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://rebirt01m0", typeof(RebirthMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://rebirt01n0", typeof(RebirthNode));
        }
    }
}
