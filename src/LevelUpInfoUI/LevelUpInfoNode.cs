/*
 * Wraps the level-up info panel, taking its title and tips text by child index once FairyGUI
 * builds it.
 */
using FairyGUI;

namespace LevelUpInfoUI
{
    /// <summary>
    /// How to level up: a title and the tips.
    /// </summary>
    public class LevelUpInfoNode : GComponent
    {
        public GTextField titleLabel;
        public GTextField descLabel;
        public const string URL = "ui://lvupinf0a2";

        public static LevelUpInfoNode CreateInstance()
        {
            return (LevelUpInfoNode)UIPackage.CreateObject("LevelUpInfoUI", "LevelUpInfoNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is skipped; these casts need the package layout to keep this order.
            titleLabel = (GTextField)GetChildAt(1);
            descLabel = (GTextField)GetChildAt(2);
        }
    }
}
