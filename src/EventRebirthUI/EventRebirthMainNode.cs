/*
 * Creates the rebirth window's root from the EventRebirthUI package and, when FairyGUI builds it
 * from XML, keeps its first child as the adapter.
 */
using FairyGUI;

namespace EventRebirthUI
{
    /// <summary>
    /// Root of the rebirth window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class EventRebirthMainNode : GComponent
    {
        public EventRebirthAdapterNode adapterNode;
        public const string URL = "ui://86qejvomsv4z4";

        public static EventRebirthMainNode CreateInstance()
        {
            return (EventRebirthMainNode)UIPackage.CreateObject("EventRebirthUI", "EventRebirthMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast throws if the package puts another kind of component at index 0.
            adapterNode = (EventRebirthAdapterNode)GetChildAt(0);
        }
    }
}
