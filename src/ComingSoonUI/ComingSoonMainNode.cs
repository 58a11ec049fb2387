/*
 * Root view of the coming-soon package; child 0 is bound as the adapter that in turn exposes the
 * panel.
 */
using FairyGUI;

namespace ComingSoonUI
{
    public class ComingSoonMainNode : GComponent
    {
        public ComingSoonAdapterNode adapterNode;
        public const string URL = "ui://gv336l6ml4gq7";

        public static ComingSoonMainNode CreateInstance()
        {
            return (ComingSoonMainNode)UIPackage.CreateObject("ComingSoonUI", "ComingSoonMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws if child 0 is another type.
            adapterNode = (ComingSoonAdapterNode)GetChildAt(0);
        }
    }
}
