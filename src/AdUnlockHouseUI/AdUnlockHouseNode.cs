/*
 * Binds the unlock panel's gem controller and five of its children to typed fields after
 * construction, leaving child 3 without a field.
 */
using FairyGUI;

namespace AdUnlockHouseUI
{
    public class AdUnlockHouseNode : GComponent
    {
        public Controller hadGem;
        public GImage bg;
        public GImage titleNode;
        public GButton freeBtn;
        public GTextField needLabel;
        public GButton gemBtn;
        public const string URL = "ui://8vw2bo3cwfqc1";

        public static AdUnlockHouseNode CreateInstance()
        {
            return (AdUnlockHouseNode)UIPackage.CreateObject("AdUnlockHouseUI", "AdUnlockHouseNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The single controller is read by position, so it must stay first in the package.
            hadGem = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
            titleNode = (GImage)GetChildAt(1);
            freeBtn = (GButton)GetChildAt(2);
            needLabel = (GTextField)GetChildAt(4);
            gemBtn = (GButton)GetChildAt(5);
        }
    }
}
