/*
 * Typed view of the tabbed body of the sign-in window. After the layout is built, ConstructFromXML
 * reads the status controller and binds three TabNode buttons and the three content pages by child
 * index. Nothing in this class changes status.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// The three tabs and their pages.
    /// </summary>
    public class SignTaskNode : GComponent
    {
        public Controller status;
        public TabNode signTabNode;
        public TabNode taskTabNode;
        public TabNode achievementTabNode;
        public SignNode signNode;
        public TaskNode taskNode;
        public AchievementNode achievementNode;
        public const string URL = "ui://tncknj2cw5dr2";

        public static SignTaskNode CreateInstance()
        {
            return (SignTaskNode)UIPackage.CreateObject("SignTaskUI", "SignTaskNode");
        }

        public SignTaskNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // status pages 0 to 2 are the sign-in, task and achievement tabs; each tab selects its
            // page.
            this.status = this.GetControllerAt(0);
            // Child 0 is not bound. Children 1 to 6 must keep this order in the layout, or the
            // casts throw InvalidCastException.
            this.signTabNode = (TabNode)this.GetChildAt(1);
            this.taskTabNode = (TabNode)this.GetChildAt(2);
            this.achievementTabNode = (TabNode)this.GetChildAt(3);
            this.signNode = (SignNode)this.GetChildAt(4);
            this.taskNode = (TaskNode)this.GetChildAt(5);
            this.achievementNode = (AchievementNode)this.GetChildAt(6);
        }
    }
}
