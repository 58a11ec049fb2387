/*
 * Typed handles for the sign-in window's root component: ConstructFromXML takes the tabbed panel
 * and close button by child index, so reordering those children breaks the casts. CreateInstance's
 * cast holds only once URL is registered to this class.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// Holds the tabbed panel and the close button the window finds by name.
    /// </summary>
    public class SignTaskAdapterNode : GComponent
    {
        public SignTaskNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://tncknj2cw5dr1";

        public static SignTaskAdapterNode CreateInstance()
        {
            return (SignTaskAdapterNode)UIPackage.CreateObject("SignTaskUI", "SignTaskAdapterNode");
        }

        public SignTaskAdapterNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.mainNode = (SignTaskNode)this.GetChildAt(0);
            this.closeButton = (GButton)this.GetChildAt(1);
        }
    }
}
