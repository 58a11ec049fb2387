using FairyGUI;

namespace RebirthUI
{
    /// <summary>
    /// The area travel popup: the rule text and the button that goes.
    /// </summary>
    public class RebirthNode : GComponent
    {
        public GTextField deseLabel;
        public GButton tripleBtn;
        public const string URL = "ui://rebirt01n0";

        public static RebirthNode CreateInstance()
        {
            return (RebirthNode)UIPackage.CreateObject("RebirthUI", "RebirthNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            deseLabel = (GTextField)GetChildAt(0);
            tripleBtn = (GButton)GetChildAt(1);
        }
    }
}
