/*
 * Maps all seven event item URLs to their classes so that FairyGUI creates typed wrappers; call it
 * before building any of these items, because EventAlibabaNode and the adapter cast their children
 * to these classes and would throw on untyped ones.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvhndop", typeof(EventAlibabaLittleUpgradeNode1));
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvhndoq", typeof(EventAlibabaLittleUpgradeNode2));
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvrg1t7", typeof(EventAlibabaAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvrg1t8", typeof(EventAlibabaNode));
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvrg1tb", typeof(EventAlibabaButton));
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvrg1tf", typeof(EventAlibabaLittleUpgradeNode));
            UIObjectFactory.SetPackageItemExtension("ui://7ix8n2zvrg1tl", typeof(EventAlibabaMainNode));
        }
    }
}
