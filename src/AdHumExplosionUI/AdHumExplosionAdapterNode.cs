/*
 * Typed wrapper around a package component, holding its child at index 0 as the explosion panel
 * and index 1 as the close button.
 */
using FairyGUI;

namespace AdHumExplosionUI
{
    public class AdHumExplosionAdapterNode : GComponent
    {
        public AdHumExplosionNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://397u2hz0f0x40";

        public static AdHumExplosionAdapterNode CreateInstance()
        {
            // Yields null if the package isn't loaded; the cast throws if the binder hasn't
            // registered this type.
            return (AdHumExplosionAdapterNode)UIPackage.CreateObject("AdHumExplosionUI", "AdHumExplosionAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (AdHumExplosionNode)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
        }
    }
}
