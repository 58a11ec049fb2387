/*
 * Typed wrapper around a package component exposing child 0 as the unlock panel and child 1 as its
 * close button.
 */
using FairyGUI;

namespace AdUnlockHouseUI
{
    public class AdUnlockHouseAdapterNode : GComponent
    {
        public AdUnlockHouseNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://8vw2bo3cwfqc0";

        public static AdUnlockHouseAdapterNode CreateInstance()
        {
            // Returns null if the package isn't loaded; throws if the binder hasn't registered
            // this type.
            return (AdUnlockHouseAdapterNode)UIPackage.CreateObject("AdUnlockHouseUI", "AdUnlockHouseAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (AdUnlockHouseNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
