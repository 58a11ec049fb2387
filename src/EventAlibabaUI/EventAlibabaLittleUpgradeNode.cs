/*
 * Label subtype that keeps its text field at child index 2 as a typed field once construction
 * ends.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaLittleUpgradeNode : GLabel
    {
        public GTextField titleLabel;
        public const string URL = "ui://7ix8n2zvrg1tf";

        public static EventAlibabaLittleUpgradeNode CreateInstance()
        {
            return (EventAlibabaLittleUpgradeNode)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaLittleUpgradeNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws unless child 2 is a text field.
            titleLabel = (GTextField)GetChildAt(2);
        }
    }
}
