using FairyGUI;

namespace EventRebirthUI
{
    /// <summary>
    /// Holds the rebirth panel and the close button the window finds by name.
    /// </summary>
    public class EventRebirthAdapterNode : GComponent
    {
        public EventRebirthNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://86qejvomsv4z0";

        public static EventRebirthAdapterNode CreateInstance()
        {
            return (EventRebirthAdapterNode)UIPackage.CreateObject("EventRebirthUI", "EventRebirthAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (EventRebirthNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
