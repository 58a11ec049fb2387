using FairyGUI;

namespace OfflineRewardUI
{
    /// <summary>
    /// Holds the reward panel only. It has no "closeButton": the gold is left only by taking it.
    /// </summary>
    public class OfflineRewardAdapterNode : GComponent
    {
        public OfflineRewardNode mainNode;
        public const string URL = "ui://ofrwdui0a1";

        public static OfflineRewardAdapterNode CreateInstance()
        {
            return (OfflineRewardAdapterNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (OfflineRewardNode)GetChildAt(0);
        }
    }
}
