/*
 * Button subtype holding its child 0 as a typed background image, bound after the base button has
 * built its children.
 */
using FairyGUI;

namespace ComingSoonUI
{
    public class ComingSoonDoubleUpButton : GButton
    {
        public GImage bg;
        public const string URL = "ui://gv336l6ml4gq4";

        public static ComingSoonDoubleUpButton CreateInstance()
        {
            // Null if the package isn't loaded.
            return (ComingSoonDoubleUpButton)UIPackage.CreateObject("ComingSoonUI", "ComingSoonDoubleUpButton");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
        }
    }
}
