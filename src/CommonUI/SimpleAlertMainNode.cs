using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /// <summary>
    /// Root of the alert window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class SimpleAlertMainNode : GComponent
    {
        public SimpleAlertAdapterNode adapterNode;
        public const string URL = "ui://c0mm0nuia1";

        public static SimpleAlertMainNode CreateInstance()
        {
            return (SimpleAlertMainNode)UIPackage.CreateObject("CommonUI", "SimpleAlertMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (SimpleAlertAdapterNode)GetChildAt(0);
        }
    }
}
