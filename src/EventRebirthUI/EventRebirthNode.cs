/*
 * Binds the rebirth panel's two controllers and fourteen children, indices 0 to 13 in order, to
 * typed fields once FairyGUI has built it, so display code can reach its three buttons, two cell
 * nodes and seven text fields directly.
 */
using FairyGUI;

namespace EventRebirthUI
{
    public class EventRebirthNode : GComponent
    {
        public Controller hadGem;
        public Controller btnStatus;
        public GImage bg;
        public GImage titleNode;
        public EventRebirthButton tripleBtn;
        public GButton adBtn;
        public GButton gemBtn;
        public EventRebirthCellNode node1;
        public EventRebirthCellNode node2;
        public GTextField titleLabel;
        public GTextField descLabel;
        public GTextField nextDescLabel;
        public GTextField tipsLabel1;
        public GTextField tipsLabel2;
        public GTextField node1Label;
        public GTextField node2Label;
        public const string URL = "ui://86qejvomsv4z1";

        public static EventRebirthNode CreateInstance()
        {
            return (EventRebirthNode)UIPackage.CreateObject("EventRebirthUI", "EventRebirthNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Must run first: it creates the children and controllers read by position below.
            base.ConstructFromXML(xml);

            // hadGem is the controller at position 0 and btnStatus at position 1; swapping them in
            // the package silently swaps the fields.
            hadGem = GetControllerAt(0);
            btnStatus = GetControllerAt(1);
            bg = (GImage)GetChildAt(0);
            titleNode = (GImage)GetChildAt(1);
            // This cast and the two cell casts need the binder to have registered those classes.
            tripleBtn = (EventRebirthButton)GetChildAt(2);
            adBtn = (GButton)GetChildAt(3);
            gemBtn = (GButton)GetChildAt(4);
            node1 = (EventRebirthCellNode)GetChildAt(5);
            node2 = (EventRebirthCellNode)GetChildAt(6);
            titleLabel = (GTextField)GetChildAt(7);
            descLabel = (GTextField)GetChildAt(8);
            nextDescLabel = (GTextField)GetChildAt(9);
            tipsLabel1 = (GTextField)GetChildAt(10);
            tipsLabel2 = (GTextField)GetChildAt(11);
            node1Label = (GTextField)GetChildAt(12);
            node2Label = (GTextField)GetChildAt(13);
        }
    }
}
