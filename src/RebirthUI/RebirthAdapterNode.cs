using FairyGUI;

namespace RebirthUI
{
    /// <summary>
    /// Holds RebirthNode at child 0 and the window's close button at child 1.
    /// </summary>
    public class RebirthAdapterNode : GComponent
    {
        public RebirthNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://rebirt01a0";

        public static RebirthAdapterNode CreateInstance()
        {
            return (RebirthAdapterNode)UIPackage.CreateObject("RebirthUI", "RebirthAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (RebirthNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
