using FairyGUI;

namespace EventRebirthUI
{
    /// <summary>
    /// The rebirth button; the window sets its title and enabled state.
    /// </summary>
    public class EventRebirthButton : GButton
    {
        public const string URL = "ui://86qejvomsv4z3";

        public static EventRebirthButton CreateInstance()
        {
            return (EventRebirthButton)UIPackage.CreateObject("EventRebirthUI", "EventRebirthButton");
        }
    }
}
