/*
 * Root view of the event package; its child 0 is bound as the adapter holding the panel and close
 * button.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaMainNode : GComponent
    {
        public EventAlibabaAdapterNode adapterNode;
        public const string URL = "ui://7ix8n2zvrg1tl";

        public static EventAlibabaMainNode CreateInstance()
        {
            return (EventAlibabaMainNode)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws if child 0 is another type.
            adapterNode = (EventAlibabaAdapterNode)GetChildAt(0);
        }
    }
}
