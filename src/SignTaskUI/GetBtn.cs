using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// Claim button of an achievement or task row, showing the reward and its state.
    /// </summary>
    public class GetBtn : GButton
    {
        public Controller getStatus;
        public Controller rewardStatus;
        public GTextField countLabel;
        public const string URL = "ui://tncknj2cif9o18";

        public static GetBtn CreateInstance()
        {
            return (GetBtn)UIPackage.CreateObject("SignTaskUI", "GetBtn");
        }

        public GetBtn()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // getStatus pages are "finished", "received" and "unfinished"; rewardStatus pages are
            // "gem" and "advanced".
            this.getStatus = this.GetControllerAt(0);
            this.rewardStatus = this.GetControllerAt(1);
            this.countLabel = (GTextField)this.GetChildAt(1);
        }
    }
}
