using FairyGUI;

namespace LevelUpUI
{
    /// <summary>
    /// Holds the reward panel and closeButton1, which takes the plain reward. It has no
    /// "closeButton": a close by that name would skip the level-up.
    /// </summary>
    public class LevelUpRewardAdapterNode : GComponent
    {
        public LevelUpRewardNode mainNode;
        public GButton closeButton1;
        public Transition closeBtnAni;
        public const string URL = "ui://lvlupui0a1";

        public static LevelUpRewardAdapterNode CreateInstance()
        {
            return (LevelUpRewardAdapterNode)UIPackage.CreateObject("LevelUpUI", "LevelUpRewardAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (LevelUpRewardNode)GetChildAt(0);
            closeButton1 = (GButton)GetChildAt(1);
            closeBtnAni = GetTransitionAt(0);
        }
    }
}
