/*
 * Root view of the explosion package whose only bound child, at index 0, is the adapter that in
 * turn holds the panel and close button.
 */
using FairyGUI;

namespace AdHumExplosionUI
{
    public class AdHumExplosionMainNode : GComponent
    {
        public AdHumExplosionAdapterNode adapterNode;
        public const string URL = "ui://397u2hz0f0x43";

        public static AdHumExplosionMainNode CreateInstance()
        {
            return (AdHumExplosionMainNode)UIPackage.CreateObject("AdHumExplosionUI", "AdHumExplosionMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (AdHumExplosionAdapterNode)GetChildAt(0);
        }
    }
}
