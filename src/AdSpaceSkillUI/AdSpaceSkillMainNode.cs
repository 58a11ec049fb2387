/*
 * Root view of the skill package; its child at index 0 is the adapter, which in turn holds the
 * panel and close button.
 */
using FairyGUI;

namespace AdSpaceSkillUI
{
    public class AdSpaceSkillMainNode : GComponent
    {
        public AdSpaceSkillAdapterNode adapterNode;
        public const string URL = "ui://dttrr7gwf4gaa";

        public static AdSpaceSkillMainNode CreateInstance()
        {
            // Null when the package isn't loaded.
            return (AdSpaceSkillMainNode)UIPackage.CreateObject("AdSpaceSkillUI", "AdSpaceSkillMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (AdSpaceSkillAdapterNode)GetChildAt(0);
        }
    }
}
