/*
 * Progress bar subtype that picks out its text field at child index 1 once construction finishes.
 */
using FairyGUI;

namespace AdHumExplosionUI
{
    public class AdHumExplosionBarNode : GProgressBar
    {
        public GTextField titleLabel;
        public const string URL = "ui://397u2hz0qeu38";

        public static AdHumExplosionBarNode CreateInstance()
        {
            return (AdHumExplosionBarNode)UIPackage.CreateObject("AdHumExplosionUI", "AdHumExplosionBarNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 gets no field; the cast throws if index 1 isn't a text field.
            titleLabel = (GTextField)GetChildAt(1);
        }
    }
}
