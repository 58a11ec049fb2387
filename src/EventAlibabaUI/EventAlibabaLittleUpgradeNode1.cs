/*
 * Label subtype with the same shape as the other little upgrade labels, binding the text field at
 * child 2 after construction.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaLittleUpgradeNode1 : GLabel
    {
        public GTextField titleLabel;
        public const string URL = "ui://7ix8n2zvhndop";

        public static EventAlibabaLittleUpgradeNode1 CreateInstance()
        {
            // Returns null if the package isn't loaded.
            return (EventAlibabaLittleUpgradeNode1)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaLittleUpgradeNode1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            titleLabel = (GTextField)GetChildAt(2);
        }
    }
}
