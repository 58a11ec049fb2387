using FairyGUI;

namespace RebirthUI
{
    /// <summary>
    /// Root of the new-area window. The panel is reached through adapterNode.mainNode.
    /// </summary>
    public class RebirthMainNode : GComponent
    {
        public RebirthAdapterNode adapterNode;
        public const string URL = "ui://reb1rthua0";

        public static RebirthMainNode CreateInstance()
        {
            return (RebirthMainNode)UIPackage.CreateObject("RebirthUI", "RebirthMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (RebirthAdapterNode)GetChildAt(0);
        }
    }
}
