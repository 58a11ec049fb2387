using FairyGUI;

namespace RateUI
{
    /// <summary>
    /// Root of the rate window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class RateMainNode : GComponent
    {
        public RateAdapterNode adapterNode;
        public const string URL = "ui://r4teui00a0";

        public static RateMainNode CreateInstance()
        {
            return (RateMainNode)UIPackage.CreateObject("RateUI", "RateMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (RateAdapterNode)GetChildAt(0);
        }
    }
}
