/*
 * Binds the skill panel's two controllers and nine of its children to typed fields once FairyGUI
 * has built it, giving display code direct access to its buttons, labels and progress bar.
 */
using FairyGUI;

namespace AdSpaceSkillUI
{
    public class AdSpaceSkillNode : GComponent
    {
        public Controller hadGem;
        public Controller hadTips;
        public GImage bg;
        public GImage titleNode;
        public GTextField titleLabel;
        public GButton freeBtn;
        public GTextField titleDescLabel;
        public GButton gemBtn;
        public AdSpaceSkillBarNode barNode2;
        public GRichTextField btnTipsLabel;
        public GButton goBtn;
        public const string URL = "ui://dttrr7gwf4ga1";

        public static AdSpaceSkillNode CreateInstance()
        {
            return (AdSpaceSkillNode)UIPackage.CreateObject("AdSpaceSkillUI", "AdSpaceSkillNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Must come first: it creates the children and controllers that the index lookups
            // below read.
            base.ConstructFromXML(xml);

            hadGem = GetControllerAt(0);
            hadTips = GetControllerAt(1);
            bg = (GImage)GetChildAt(0);
            titleNode = (GImage)GetChildAt(1);
            titleLabel = (GTextField)GetChildAt(2);
            freeBtn = (GButton)GetChildAt(3);
            titleDescLabel = (GTextField)GetChildAt(4);
            gemBtn = (GButton)GetChildAt(5);
            // Indices 6, 7 and 9 are skipped, so those children keep no field.
            barNode2 = (AdSpaceSkillBarNode)GetChildAt(8);
            btnTipsLabel = (GRichTextField)GetChildAt(10);
            goBtn = (GButton)GetChildAt(11);
        }
    }
}
