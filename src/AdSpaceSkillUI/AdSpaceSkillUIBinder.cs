/*
 * Maps each skill package item URL to its class so FairyGUI instantiates the typed wrappers;
 * calling it after objects exist leaves those objects as base types.
 */
using FairyGUI;

namespace AdSpaceSkillUI
{
    public class AdSpaceSkillUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://dttrr7gwf4ga0", typeof(AdSpaceSkillAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://dttrr7gwf4ga1", typeof(AdSpaceSkillNode));
            UIObjectFactory.SetPackageItemExtension("ui://dttrr7gwf4ga5", typeof(AdSpaceSkillBarNode));
            UIObjectFactory.SetPackageItemExtension("ui://dttrr7gwf4gaa", typeof(AdSpaceSkillMainNode));
        }
    }
}
