/*
 * Button subtype that binds its background at child 0 and its count text at child 3 after the base
 * button is built.
 */
using FairyGUI;

namespace ButtonUI
{
    public class GemButton : GButton
    {
        public GImage bg;
        public GTextField countLabel;
        public const string URL = "ui://1urp4ybgfy8ztadiwq";

        public static GemButton CreateInstance()
        {
            return (GemButton)UIPackage.CreateObject("ButtonUI", "GemButton");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            // Children 1 and 2 stay without fields.
            countLabel = (GTextField)GetChildAt(3);
        }
    }
}
