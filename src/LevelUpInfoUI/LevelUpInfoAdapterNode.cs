using FairyGUI;

namespace LevelUpInfoUI
{
    /// <summary>
    /// Holds the tips panel and the close button the window finds by name.
    /// </summary>
    public class LevelUpInfoAdapterNode : GComponent
    {
        public LevelUpInfoNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://lvupinf0a1";

        public static LevelUpInfoAdapterNode CreateInstance()
        {
            return (LevelUpInfoAdapterNode)UIPackage.CreateObject("LevelUpInfoUI", "LevelUpInfoAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (LevelUpInfoNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
