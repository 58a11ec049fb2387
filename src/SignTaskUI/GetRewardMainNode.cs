/*
 * Outer component of the reward popup. ConstructFromXML binds its only typed child, index 0, as
 * the GetRewardAdapterNode, so code reaches the reward panel through adapterNode.mainNode.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// Root of the reward window.
    /// </summary>
    public class GetRewardMainNode : GComponent
    {
        public GetRewardAdapterNode adapterNode;
        public const string URL = "ui://tncknj2cw5drb";

        public static GetRewardMainNode CreateInstance()
        {
            return (GetRewardMainNode)UIPackage.CreateObject("SignTaskUI", "GetRewardMainNode");
        }

        public GetRewardMainNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.adapterNode = (GetRewardAdapterNode)this.GetChildAt(0);
        }
    }
}
