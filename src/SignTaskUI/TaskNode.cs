/*
 * Lists the task group's tasks and offers an extra round paid for with an ad. reloadByData stores
 * the data and sizes the list, and the list's renderer fills each cell from that stored data. A
 * rewarded ad moves the group on to its next extra round.
 */
using FairyGUI;

namespace SignTaskUI
{
    /// <summary>
    /// Daily task list. status follows the task group: 0 a running round, 1 an extra round offered
    /// for an ad, 2 every round done.
    /// </summary>
    public class TaskNode : GComponent
    {
        public EducationData eduData;
        public Controller status;
        public GList list;
        public GButton extraBtn;
        public const string URL = "ui://tncknj2cw5dr4";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // base.ConstructFromResource runs ConstructFromXML, so list and extraBtn are already
            // assigned here.
            this.list.itemRenderer = this.cellItemRenderer;
            this.extraBtn.onClick.Add(this.extraBtnEvent);
        }

        public void reloadByData(EducationData eduData)
        {
            this.eduData = eduData;
            // Setting numItems makes the list render its rows, which read eduData, so eduData must
            // be stored first.
            this.list.numItems = this.eduData.taskGroup.taskDataArray.Count;
        }

        void cellItemRenderer(int index, GObject obj)
        {
            (obj as TaskCellNode).reloadByData(this.eduData, this.eduData.taskGroup.taskDataArray[index]);
        }

        /// <summary>
        /// The next extra round starts once the rewarded ad is watched.
        /// </summary>
        private void extraBtnEvent()
        {
            EducationUI.EducationNode.Instance.playRewardedVideoAd("taskextra", "ad_task_extra_click", this.playAdResult);
        }

        private void playAdResult(bool rewarded)
        {
            // A skipped or failed ad leaves the group unchanged.
            if (rewarded)
            {
                this.eduData.taskGroup.setNextExtra();
            }
        }

        public static TaskNode CreateInstance()
        {
            return (TaskNode)UIPackage.CreateObject("SignTaskUI", "TaskNode");
        }

        public TaskNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.status = this.GetControllerAt(0);
            this.list = (GList)this.GetChildAt(0);
            this.extraBtn = (GButton)this.GetChildAt(1);
        }
    }
}
