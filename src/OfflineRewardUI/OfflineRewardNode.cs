using FairyGUI;

namespace OfflineRewardUI
{
    /// <summary>
    /// The offline reward panel: the gold made while away, the button that takes it and the ad
    /// button for the multiplied gold.
    /// </summary>
    public class OfflineRewardNode : GComponent
    {
        public GTextField titleLabel;
        public GTextField descLabel;
        public GTextField goldLabel;
        public GButton getBtn;
        public GButton doubleBtn;
        public const string URL = "ui://ofrwdui0a2";

        public static OfflineRewardNode CreateInstance()
        {
            return (OfflineRewardNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // doubleBtn is a ButtonUI AdButton instance.
            titleLabel = (GTextField)GetChildAt(1);
            descLabel = (GTextField)GetChildAt(2);
            goldLabel = (GTextField)GetChildAt(3);
            getBtn = (GButton)GetChildAt(4);
            doubleBtn = (GButton)GetChildAt(5);
        }
    }
}
