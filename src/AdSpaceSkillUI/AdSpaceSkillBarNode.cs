/*
 * Progress bar subtype that exposes its text field at child index 1 once the base construction
 * finishes.
 */
using FairyGUI;

namespace AdSpaceSkillUI
{
    public class AdSpaceSkillBarNode : GProgressBar
    {
        public GTextField titleLabel;
        public const string URL = "ui://dttrr7gwf4ga5";

        public static AdSpaceSkillBarNode CreateInstance()
        {
            return (AdSpaceSkillBarNode)UIPackage.CreateObject("AdSpaceSkillUI", "AdSpaceSkillBarNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast throws unless the child at index 1 is a text field.
            titleLabel = (GTextField)GetChildAt(1);
        }
    }
}
