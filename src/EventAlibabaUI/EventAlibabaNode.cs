/*
 * Binds the event panel's background, two title texts, free button, graph placeholder and one
 * upgrade label to typed fields after construction.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaNode : GComponent
    {
        public GImage bg;
        public GTextField titleLabel1;
        public GTextField titleLabel;
        public EventAlibabaButton freeBtn;
        public GGraph saNode;
        public EventAlibabaLittleUpgradeNode2 disasterNode;
        public const string URL = "ui://7ix8n2zvrg1t8";

        public static EventAlibabaNode CreateInstance()
        {
            return (EventAlibabaNode)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            titleLabel1 = (GTextField)GetChildAt(1);
            titleLabel = (GTextField)GetChildAt(2);
            // Works only when the binder has mapped the button and label URLs to their classes.
            freeBtn = (EventAlibabaButton)GetChildAt(3);
            saNode = (GGraph)GetChildAt(4);
            // Children 5 to 7 stay without fields.
            disasterNode = (EventAlibabaLittleUpgradeNode2)GetChildAt(8);
        }
    }
}
