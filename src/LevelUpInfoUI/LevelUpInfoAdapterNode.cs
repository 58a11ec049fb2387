using FairyGUI;

namespace LevelUpInfoUI
{
    /// <summary>
    /// Holds LevelUpInfoNode at child 0 and the window's close button at child 1.
    /// </summary>
    public class LevelUpInfoAdapterNode : GComponent
    {
        public LevelUpInfoNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://lvinfo01a0";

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
