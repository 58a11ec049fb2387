/*
 * Button subtype that keeps a typed reference to its background image, child 0, once construction
 * finishes.
 */
using FairyGUI;

namespace ButtonUI
{
    public class GotoButton : GButton
    {
        public GImage bg;
        public const string URL = "ui://1urp4ybgsb6otadiwv";

        public static GotoButton CreateInstance()
        {
            return (GotoButton)UIPackage.CreateObject("ButtonUI", "GotoButton");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws if child 0 isn't an image.
            bg = (GImage)GetChildAt(0);
        }
    }
}
