/*
 * Typed wrapper around a package component holding child 0 as the event panel and child 1 as the
 * close button.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaAdapterNode : GComponent
    {
        public EventAlibabaNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://7ix8n2zvrg1t7";

        public static EventAlibabaAdapterNode CreateInstance()
        {
            return (EventAlibabaAdapterNode)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Runs first so the children exist before the index lookups below.
            base.ConstructFromXML(xml);

            mainNode = (EventAlibabaNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
