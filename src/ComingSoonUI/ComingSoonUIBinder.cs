/*
 * Maps the four coming-soon item URLs to their classes; must run before the package creates these
 * items, or the typed casts in their CreateInstance methods throw.
 */
using FairyGUI;

namespace ComingSoonUI
{
    public class ComingSoonUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://gv336l6ml4gq0", typeof(ComingSoonAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://gv336l6ml4gq1", typeof(ComingSoonNode));
            UIObjectFactory.SetPackageItemExtension("ui://gv336l6ml4gq4", typeof(ComingSoonDoubleUpButton));
            UIObjectFactory.SetPackageItemExtension("ui://gv336l6ml4gq7", typeof(ComingSoonMainNode));
        }
    }
}
