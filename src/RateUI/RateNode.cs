using FairyGUI;

namespace RateUI
{
    /// <summary>
    /// The rate panel: the stars the player picks and the button that sends the rating.
    /// </summary>
    public class RateNode : GComponent
    {
        public Controller status;
        public GButton rateBtn;
        public const string URL = "ui://r4teui00a2";

        public static RateNode CreateInstance()
        {
            return (RateNode)UIPackage.CreateObject("RateUI", "RateNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // status pages 0 to 4 are one to five stars; each star button selects its page.
            status = GetControllerAt(0);
            rateBtn = (GButton)GetChildAt(1);
        }
    }
}
