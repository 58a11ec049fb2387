using FairyGUI;

namespace RebirthUI
{
    /// <summary>
    /// Top of the chain RebirthMainNode, RebirthAdapterNode, RebirthNode. Each level binds its child at index 0.
    /// </summary>
    public class RebirthMainNode : GComponent
    {
        public RebirthAdapterNode adapterNode;
        public const string URL = "ui://rebirt01m0";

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
