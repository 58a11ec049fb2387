using FairyGUI;

namespace RankUI
{
    /// <summary>
    /// Root of the rank window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class RankMainNode : GComponent
    {
        public RankAdapterNode adapterNode;
        public const string URL = "ui://r4nkui00a0";

        public static RankMainNode CreateInstance()
        {
            return (RankMainNode)UIPackage.CreateObject("RankUI", "RankMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (RankAdapterNode)GetChildAt(0);
        }
    }
}
