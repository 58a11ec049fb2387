/*
 * Maps the five rebirth item URLs to their classes; it must run before the rebirth panel is
 * created, since that panel casts its button and cell children to these classes.
 */
using FairyGUI;

namespace EventRebirthUI
{
    public class EventRebirthUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://86qejvomid5ya", typeof(EventRebirthCellNode));
            UIObjectFactory.SetPackageItemExtension("ui://86qejvomsv4z0", typeof(EventRebirthAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://86qejvomsv4z1", typeof(EventRebirthNode));
            UIObjectFactory.SetPackageItemExtension("ui://86qejvomsv4z3", typeof(EventRebirthButton));
            UIObjectFactory.SetPackageItemExtension("ui://86qejvomsv4z4", typeof(EventRebirthMainNode));
        }
    }
}
