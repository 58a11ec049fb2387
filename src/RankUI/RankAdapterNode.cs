using FairyGUI;

namespace RankUI
{
    /// <summary>
    /// Holds the rank panel and the close button the window finds by name.
    /// </summary>
    public class RankAdapterNode : GComponent
    {
        public RankNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://r4nkui00a1";

        public static RankAdapterNode CreateInstance()
        {
            return (RankAdapterNode)UIPackage.CreateObject("RankUI", "RankAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (RankNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
