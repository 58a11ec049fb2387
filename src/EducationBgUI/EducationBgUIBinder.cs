/*
 * Maps the single background item URL to EducationBgNode for typed creation.
 */
using FairyGUI;

namespace EducationBgUI
{
    public class EducationBgUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://7h9qul18g3syb", typeof(EducationBgNode));
        }
    }
}
