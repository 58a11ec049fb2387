using FairyGUI;

namespace LevelUpInfoUI
{
    /// <summary>
    /// The text of the level info popup: a title and a description.
    /// </summary>
    public class LevelUpInfoNode : GComponent
    {
        public GTextField titleLabel;
        public GTextField descLabel;
        public const string URL = "ui://lvinfo01n0";

        public static LevelUpInfoNode CreateInstance()
        {
            return (LevelUpInfoNode)UIPackage.CreateObject("LevelUpInfoUI", "LevelUpInfoNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            titleLabel = (GTextField)GetChildAt(0);
            descLabel = (GTextField)GetChildAt(1);
        }
    }
}
