/*
 * Registers each package item URL with its class so that creating those items yields the typed
 * wrappers; it must run before any explosion object is created.
 */
using FairyGUI;

namespace AdHumExplosionUI
{
    public class AdHumExplosionUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://397u2hz0f0x40", typeof(AdHumExplosionAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://397u2hz0f0x43", typeof(AdHumExplosionMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://397u2hz0qeu34", typeof(AdHumExplosionNode));
            UIObjectFactory.SetPackageItemExtension("ui://397u2hz0qeu38", typeof(AdHumExplosionBarNode));
        }
    }
}
