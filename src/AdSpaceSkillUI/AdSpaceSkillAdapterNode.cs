/*
 * Typed wrapper around a package component that holds child 0 as the skill panel and child 1 as
 * the close button.
 */
using FairyGUI;

namespace AdSpaceSkillUI
{
    public class AdSpaceSkillAdapterNode : GComponent
    {
        public AdSpaceSkillNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://dttrr7gwf4ga0";

        public static AdSpaceSkillAdapterNode CreateInstance()
        {
            return (AdSpaceSkillAdapterNode)UIPackage.CreateObject("AdSpaceSkillUI", "AdSpaceSkillAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Both casts throw if the package children are reordered or change type.
            mainNode = (AdSpaceSkillNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
