using FairyGUI;

namespace LevelUpInfoUI
{
    /// <summary>
    /// Top of the chain LevelUpInfoMainNode, LevelUpInfoAdapterNode, LevelUpInfoNode. Each level binds its child at index 0.
    /// </summary>
    public class LevelUpInfoMainNode : GComponent
    {
        public LevelUpInfoAdapterNode adapterNode;
        public const string URL = "ui://lvinfo01m0";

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
