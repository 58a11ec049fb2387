/*
 * A task row. The build binds the bar, title and claim button in ConstructFromXML, then
 * ConstructFromResource hooks the button's click. reloadByData keeps the EducationData and
 * TaskData and draws them. A click asks eduData to claim the reward and redraws only when that
 * succeeds.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// One daily task: its progress, its title and the claim button with the gem reward.
    /// </summary>
    public class TaskCellNode : GComponent
    {
        public EducationData eduData;
        public TaskData taskData;
        public GProgressBar barNode;
        public GTextField titleLabel;
        public GetBtn getBtn;
        public const string URL = "ui://tncknj2cw5dr5";

        public override void ConstructFromResource()
        {
            // Runs first because getBtn is assigned by ConstructFromXML during the base build and
            // is null before it.
            base.ConstructFromResource();
            this.getBtn.onClick.Add(this.getBtnEvent);
        }

        public void reloadByData(EducationData eduData, TaskData taskData)
        {
            this.eduData = eduData;
            this.taskData = taskData;
            this.updateTaskView();
        }

        /// <summary>
        /// Reads eduData and taskData, so reloadByData must have run before the first click.
        /// </summary>
        private void getBtnEvent()
        {
            // Only a finished task pays, once.
            if (this.eduData.claimTaskReward(this.taskData))
            {
                this.updateTaskView();
            }
        }

        void updateTaskView()
        {
            // The bar spans 0 to count: a task with count 5 and currentCount 2 shows 2 of 5.
            this.barNode.max = this.taskData.count;
            this.barNode.value = this.taskData.currentCount;
            this.titleLabel.text = string.Format(Common.LocalizedStringForKey(this.taskData.config.name), this.taskData.count);

            // Complete shows the "finished" page, Claim shows "received", and every other status
            // shows "unfinished".
            if (this.taskData.status == TaskStatus.Complete)
            {
                this.getBtn.getStatus.selectedPage = "finished";
            }
            else
            {
                this.getBtn.getStatus.selectedPage = this.taskData.status == TaskStatus.Claim ? "received" : "unfinished";
            }
            // The reward is always shown as gems: a config.gem of 20 reads "x20".
            this.getBtn.rewardStatus.selectedPage = "gem";
            this.getBtn.countLabel.text = string.Format("x{0}", this.taskData.config.gem);
        }

        public static TaskCellNode CreateInstance()
        {
            return (TaskCellNode)UIPackage.CreateObject("SignTaskUI", "TaskCellNode");
        }

        public TaskCellNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.barNode = (GProgressBar)this.GetChildAt(0);
            this.titleLabel = (GTextField)this.GetChildAt(1);
            this.getBtn = (GetBtn)this.GetChildAt(2);
        }
    }
}
