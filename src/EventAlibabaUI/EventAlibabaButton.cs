/*
 * Button subtype that binds its status controller, its background at child 0 and its text at child
 * 2 after the base button is built.
 */
using FairyGUI;

namespace EventAlibabaUI
{
    public class EventAlibabaButton : GButton
    {
        public Controller status;
        public GImage bg;
        public GTextField title1;
        public const string URL = "ui://7ix8n2zvrg1tb";

        public static EventAlibabaButton CreateInstance()
        {
            return (EventAlibabaButton)UIPackage.CreateObject("EventAlibabaUI", "EventAlibabaButton");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 1 is skipped; the controller comes from position 0.
            status = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
            title1 = (GTextField)GetChildAt(2);
        }
    }
}
