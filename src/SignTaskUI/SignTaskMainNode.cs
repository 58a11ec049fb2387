/*
 * Outer component of the sign-in window. ConstructFromXML casts child 0 to SignTaskAdapterNode,
 * which works only once SignTaskUIBinder.BindAll has mapped that class to its URL.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// Root of the sign-in, task and achievement window.
    /// </summary>
    public class SignTaskMainNode : GComponent
    {
        public SignTaskAdapterNode adapterNode;
        public const string URL = "ui://tncknj2cw5dr0";

        public static SignTaskMainNode CreateInstance()
        {
            return (SignTaskMainNode)UIPackage.CreateObject("SignTaskUI", "SignTaskMainNode");
        }

        public SignTaskMainNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.adapterNode = (SignTaskAdapterNode)this.GetChildAt(0);
        }
    }
}
