using FairyGUI;

namespace LevelUpUI
{
    /// <summary>
    /// The level-up reward panel: the new level and the ad button for the multiplied gold.
    /// </summary>
    public class LevelUpRewardNode : GComponent
    {
        public Controller adStatus;
        public GTextField titleLabel3;
        public GButton doubleBtn;
        public const string URL = "ui://lvlupui0a2";

        public static LevelUpRewardNode CreateInstance()
        {
            return (LevelUpRewardNode)UIPackage.CreateObject("LevelUpUI", "LevelUpRewardNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // doubleBtn is a ButtonUI AdButton instance; the window casts it.
            adStatus = GetControllerAt(0);
            titleLabel3 = (GTextField)GetChildAt(1);
            doubleBtn = (GButton)GetChildAt(2);
        }
    }
}
