using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// A tab of the sign-in window; the window sets its title and badge.
    /// </summary>
    public class TabNode : GButton
    {
        public Controller newStatus;
        public const string URL = "ui://tncknj2cw5dr3";

        public static TabNode CreateInstance()
        {
            return (TabNode)UIPackage.CreateObject("SignTaskUI", "TabNode");
        }

        public TabNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // newStatus page 1 shows the badge for something to claim.
            this.newStatus = this.GetControllerAt(0);
        }
    }
}
