/*
 * Label subtype binding its child 2 text field; the event panel holds one of these at its child 8.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaLittleUpgradeNode2 : GLabel
    {
        public GTextField titleLabel;
        public const string URL = "ui://7ix8n2zvhndoq";

        public static EventAlibabaLittleUpgradeNode2 CreateInstance()
        {
            return (EventAlibabaLittleUpgradeNode2)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaLittleUpgradeNode2");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 are left without fields.
            titleLabel = (GTextField)GetChildAt(2);
        }
    }
}
