/*
 * Binds the explosion panel's two controllers and nine children to typed fields after FairyGUI
 * builds it, so display code can reach buttons, labels and the bar without index lookups.
 */
using FairyGUI;

namespace AdHumExplosionUI
{
    public class AdHumExplosionNode : GComponent
    {
        public Controller hadGem;
        public Controller hadTips;
        public GImage bg;
        public GImage titleNode;
        public GTextField titleLabel;
        public GButton freeBtn;
        public GTextField titleDescLabel;
        public GButton gemBtn;
        public AdHumExplosionBarNode barNode2;
        public GRichTextField btnTipsLabel;
        public GButton goBtn;
        public const string URL = "ui://397u2hz0qeu34";

        public static AdHumExplosionNode CreateInstance()
        {
            return (AdHumExplosionNode)UIPackage.CreateObject("AdHumExplosionUI", "AdHumExplosionNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers are fetched by their order in the package, so the gem controller must
            // stay first and the tips controller second.
            hadGem = GetControllerAt(0);
            hadTips = GetControllerAt(1);
            bg = (GImage)GetChildAt(0);
            titleNode = (GImage)GetChildAt(1);
            titleLabel = (GTextField)GetChildAt(2);
            freeBtn = (GButton)GetChildAt(3);
            titleDescLabel = (GTextField)GetChildAt(4);
            gemBtn = (GButton)GetChildAt(5);
            // Children 6, 7 and 9 get no field and stay reachable only through GetChildAt.
            barNode2 = (AdHumExplosionBarNode)GetChildAt(8);
            btnTipsLabel = (GRichTextField)GetChildAt(10);
            goBtn = (GButton)GetChildAt(11);
        }
    }
}
