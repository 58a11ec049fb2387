using FairyGUI;

namespace AdFreeUpgradePropUI
{
    public class AdFreeUpgradeAdapterNode : GComponent
    {
        public AdFreeUpgradeNode mainNode;
        public const string URL = "ui://fon1ciaz8ujw0";

        public static AdFreeUpgradeAdapterNode CreateInstance()
        {
            return (AdFreeUpgradeAdapterNode)UIPackage.CreateObject("AdFreeUpgradePropUI", "AdFreeUpgradeAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast needs AdFreeUpgradeNode registered first. Unlike the sibling adapters, no
            // close button is bound.
            mainNode = (AdFreeUpgradeNode)GetChildAt(0);
        }
    }
}
