/*
 * Button subtype exposing two controllers, a background image and two text fields picked from
 * children 2, 4 and 6 after the base button is built.
 */
using FairyGUI;

namespace ButtonUI
{
    public class AdButton : GButton
    {
        public Controller status;
        public Controller colorStatus;
        public GImage bg;
        public GTextField title1;
        public GTextField title2;
        public const string URL = "ui://1urp4ybgfy8ztadiws";

        public static AdButton CreateInstance()
        {
            return (AdButton)UIPackage.CreateObject("ButtonUI", "AdButton");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller order in the package decides which one is status and which is
            // colorStatus.
            status = GetControllerAt(0);
            colorStatus = GetControllerAt(1);
            bg = (GImage)GetChildAt(2);
            title1 = (GTextField)GetChildAt(4);
            title2 = (GTextField)GetChildAt(6);
        }
    }
}
