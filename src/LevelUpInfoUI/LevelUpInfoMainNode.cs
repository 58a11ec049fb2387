using FairyGUI;

namespace LevelUpInfoUI
{
    /// <summary>
    /// Root of the level-up tips window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class LevelUpInfoMainNode : GComponent
    {
        public LevelUpInfoAdapterNode adapterNode;
        public const string URL = "ui://lvupinf0a0";

        public static LevelUpInfoMainNode CreateInstance()
        {
            return (LevelUpInfoMainNode)UIPackage.CreateObject("LevelUpInfoUI", "LevelUpInfoMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (LevelUpInfoAdapterNode)GetChildAt(0);
        }
    }
}
