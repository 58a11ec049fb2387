using FairyGUI;

namespace RebirthUI
{
    /// <summary>
    /// The new-area panel: the travel rule and the button that travels.
    /// </summary>
    public class RebirthNode : GComponent
    {
        public GTextField deseLabel;
        public GButton tripleBtn;
        public const string URL = "ui://reb1rthua2";

        public static RebirthNode CreateInstance()
        {
            return (RebirthNode)UIPackage.CreateObject("RebirthUI", "RebirthNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            deseLabel = (GTextField)GetChildAt(1);
            tripleBtn = (GButton)GetChildAt(2);
        }
    }
}
