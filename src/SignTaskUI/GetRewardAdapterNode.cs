/*
 * Typed body of the reward popup. Once FairyGUI has built the layout, ConstructFromXML casts child
 * 0 to GetRewardNode and child 1 to the close button. That cast, and the one in CreateInstance,
 * need SignTaskUIBinder.BindAll to have registered these classes first.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// Holds the reward panel and the close button; closing claims the reward once.
    /// </summary>
    public class GetRewardAdapterNode : GComponent
    {
        public GetRewardNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://tncknj2cw5drc";

        public static GetRewardAdapterNode CreateInstance()
        {
            return (GetRewardAdapterNode)UIPackage.CreateObject("SignTaskUI", "GetRewardAdapterNode");
        }

        public GetRewardAdapterNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.mainNode = (GetRewardNode)this.GetChildAt(0);
            this.closeButton = (GButton)this.GetChildAt(1);
        }
    }
}
