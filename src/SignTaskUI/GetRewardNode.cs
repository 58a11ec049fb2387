using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// The reward panel: the reward, its count and the double-reward ad button.
    /// </summary>
    public class GetRewardNode : GComponent
    {
        public Controller rewardStatus;
        public GTextField titleLabel;
        public GTextField countLabel;
        public GButton getBtn;
        public const string URL = "ui://tncknj2cw5drd";

        public static GetRewardNode CreateInstance()
        {
            return (GetRewardNode)UIPackage.CreateObject("SignTaskUI", "GetRewardNode");
        }

        public GetRewardNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // rewardStatus pages are "gem" and "advanced". getBtn is a ButtonUI AdButton instance.
            this.rewardStatus = this.GetControllerAt(0);
            this.titleLabel = (GTextField)this.GetChildAt(1);
            this.countLabel = (GTextField)this.GetChildAt(2);
            this.getBtn = (GButton)this.GetChildAt(3);
        }
    }
}
