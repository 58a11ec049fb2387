/*
 * Wraps the alert component, taking its title, message and two buttons by child index once
 * FairyGUI has built it from the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /// <summary>
    /// An alert: a title, the message, and the ok and cancel buttons.
    /// </summary>
    public class SimpleAlertNode : GComponent
    {
        public GTextField titleLabel;
        public GTextField contentLabel;
        public GButton okBtn;
        public GButton cancelBtn;
        public const string URL = "ui://c0mm0nuia3";

        public static SimpleAlertNode CreateInstance()
        {
            return (SimpleAlertNode)UIPackage.CreateObject("CommonUI", "SimpleAlertNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is skipped; the indexes follow the package layout, so reordering children
            // there breaks these casts.
            titleLabel = (GTextField)GetChildAt(1);
            contentLabel = (GTextField)GetChildAt(2);
            okBtn = (GButton)GetChildAt(3);
            cancelBtn = (GButton)GetChildAt(4);
        }
    }
}
