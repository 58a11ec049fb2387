using FairyGUI;

namespace EventRebirthUI
{
    /// <summary>
    /// Frame behind one reward line of the rebirth panel; the labels beside it carry the text.
    /// </summary>
    public class EventRebirthCellNode : GComponent
    {
        public const string URL = "ui://86qejvomid5ya";

        public static EventRebirthCellNode CreateInstance()
        {
            return (EventRebirthCellNode)UIPackage.CreateObject("EventRebirthUI", "EventRebirthCellNode");
        }
    }
}
