/*
 * Root view of the unlock-house package whose child at index 0 is bound as the adapter holding the
 * panel and close button.
 */
using FairyGUI;

namespace AdUnlockHouseUI
{
    public class AdUnlockHouseMainNode : GComponent
    {
        public AdUnlockHouseAdapterNode adapterNode;
        public const string URL = "ui://8vw2bo3cwfqcc";

        public static AdUnlockHouseMainNode CreateInstance()
        {
            return (AdUnlockHouseMainNode)UIPackage.CreateObject("AdUnlockHouseUI", "AdUnlockHouseMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws if child 0 isn't that adapter type.
            adapterNode = (AdUnlockHouseAdapterNode)GetChildAt(0);
        }
    }
}
