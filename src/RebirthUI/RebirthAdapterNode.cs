using FairyGUI;

namespace RebirthUI
{
    /// <summary>
    /// Holds the new-area panel and the close button the window finds by name.
    /// </summary>
    public class RebirthAdapterNode : GComponent
    {
        public RebirthNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://reb1rthua1";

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
