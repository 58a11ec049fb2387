using FairyGUI;

namespace LevelUpUI
{
    /// <summary>
    /// Root of the level-up reward window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class LevelUpRewardMainNode : GComponent
    {
        public LevelUpRewardAdapterNode adapterNode;
        public const string URL = "ui://lvlupui0a0";

        public static LevelUpRewardMainNode CreateInstance()
        {
            return (LevelUpRewardMainNode)UIPackage.CreateObject("LevelUpUI", "LevelUpRewardMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (LevelUpRewardAdapterNode)GetChildAt(0);
        }
    }
}
