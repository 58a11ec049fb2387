/*
 * Registers the gem, ad and goto button classes against their item URLs so that created buttons
 * come out as these subclasses.
 */
using FairyGUI;

namespace ButtonUI
{
    public class ButtonUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://1urp4ybgfy8ztadiwq", typeof(GemButton));
            UIObjectFactory.SetPackageItemExtension("ui://1urp4ybgfy8ztadiws", typeof(AdButton));
            UIObjectFactory.SetPackageItemExtension("ui://1urp4ybgsb6otadiwv", typeof(GotoButton));
        }
    }
}
