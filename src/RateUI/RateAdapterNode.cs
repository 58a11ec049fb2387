using FairyGUI;

namespace RateUI
{
    /// <summary>
    /// Holds the rate panel and the close button the window finds by name.
    /// </summary>
    public class RateAdapterNode : GComponent
    {
        public RateNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://r4teui00a1";

        public static RateAdapterNode CreateInstance()
        {
            return (RateAdapterNode)UIPackage.CreateObject("RateUI", "RateAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (RateNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
