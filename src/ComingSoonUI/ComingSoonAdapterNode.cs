/*
 * Typed wrapper around a package component whose only bound child, at index 0, is the coming-soon
 * panel; unlike the other adapters here it binds no close button.
 */
using FairyGUI;

namespace ComingSoonUI
{
    public class ComingSoonAdapterNode : GComponent
    {
        public ComingSoonNode mainNode;
        public const string URL = "ui://gv336l6ml4gq0";

        public static ComingSoonAdapterNode CreateInstance()
        {
            return (ComingSoonAdapterNode)UIPackage.CreateObject("ComingSoonUI", "ComingSoonAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (ComingSoonNode)GetChildAt(0);
        }
    }
}
