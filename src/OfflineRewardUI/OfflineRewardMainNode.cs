using FairyGUI;

namespace OfflineRewardUI
{
    /// <summary>
    /// Root of the offline reward window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class OfflineRewardMainNode : GComponent
    {
        public OfflineRewardAdapterNode adapterNode;
        public const string URL = "ui://ofrwdui0a0";

        public static OfflineRewardMainNode CreateInstance()
        {
            return (OfflineRewardMainNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (OfflineRewardAdapterNode)GetChildAt(0);
        }
    }
}
