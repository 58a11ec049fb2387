/*
 * Binds the CommonUI package's items to their component classes and wraps the rising time label,
 * whose child is fetched by index once FairyGUI has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /// <summary>
    /// The "+time" label that rises off a boost bar.
    /// </summary>
    public class AdTimeAniNode : GComponent
    {
        public GTextField titleLabel;
        public const string URL = "ui://c0mm0nuia0";

        public static AdTimeAniNode CreateInstance()
        {
            // The cast works only after CommonUIBinder.BindAll has registered this class for the
            // item.
            return (AdTimeAniNode)UIPackage.CreateObject("CommonUI", "AdTimeAniNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            titleLabel = (GTextField)GetChildAt(0);
        }
    }

    public class CommonUIBinder
    {
        public static void BindAll()
        {
            // Call before any CommonUI object is created, or CreateObject returns plain
            // GComponents and the casts fail.
            UIObjectFactory.SetPackageItemExtension(AdTimeAniNode.URL, typeof(AdTimeAniNode));
            UIObjectFactory.SetPackageItemExtension(SimpleAlertMainNode.URL, typeof(SimpleAlertMainNode));
            UIObjectFactory.SetPackageItemExtension(SimpleAlertAdapterNode.URL, typeof(SimpleAlertAdapterNode));
            UIObjectFactory.SetPackageItemExtension(SimpleAlertNode.URL, typeof(SimpleAlertNode));
        }
    }
}
