/*
 * Maps the three unlock-house item URLs to their classes; run it before creating any of these
 * items so the casts in CreateInstance succeed.
 */
using FairyGUI;

namespace AdUnlockHouseUI
{
    public class AdUnlockHouseUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://8vw2bo3cwfqc0", typeof(AdUnlockHouseAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://8vw2bo3cwfqc1", typeof(AdUnlockHouseNode));
            UIObjectFactory.SetPackageItemExtension("ui://8vw2bo3cwfqcc", typeof(AdUnlockHouseMainNode));
        }
    }
}
