using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /// <summary>
    /// Holds the alert panel; its ok and cancel buttons close it.
    /// </summary>
    public class SimpleAlertAdapterNode : GComponent
    {
        public SimpleAlertNode mainNode;
        public const string URL = "ui://c0mm0nuia2";

        public static SimpleAlertAdapterNode CreateInstance()
        {
            return (SimpleAlertAdapterNode)UIPackage.CreateObject("CommonUI", "SimpleAlertAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (SimpleAlertNode)GetChildAt(0);
        }
    }
}
