/*
 * Hosts the achievement list. reloadByData sets a provider that makes every item an
 * AchievementCellNode, and a renderer that gives each cell the shared EducationData and the
 * HonorData at the same index of honorGroup.honorDataArray. It also subscribes to
 * claimHonorAction, whose handler is empty, and Dispose removes that subscription when data was
 * set.
 */
using FairyGUI;
using UnityEngine;
using DCET;
using EducationUI;

namespace SignTaskUI
{
    public class AchievementNode : GComponent
    {
        public EducationData eduData;
        public GList list;

        public const string URL = "ui://tncknj2clriav";

        public override void Dispose()
        {
            if(this.eduData != null)
            {
                this.eduData.claimHonorAction -= this.claimHonorAction;
                this.eduData = null;
            }

            base.Dispose();
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
        }

        public void reloadByData(EducationData eduData)
        {
            this.eduData = eduData;

            this.eduData.claimHonorAction -= this.claimHonorAction;

            this.list.itemProvider = this.cellItemProvider;
            this.list.itemRenderer = this.cellItemRenderer;
            // Setting numItems after both callbacks are assigned creates and renders one cell per
            // honor; the count is read once, so a changed array needs another reloadByData.
            this.list.numItems = this.eduData.honorGroup.honorDataArray.Count;

            this.eduData.claimHonorAction += this.claimHonorAction;
        }

        private void claimHonorAction(HonorData honorData)
        {
        }

        string cellItemProvider(int index)
        {
            return AchievementCellNode.URL;
        }

        void cellItemRenderer(int index, GObject obj)
        {
            (obj as AchievementCellNode).reloadByData(this.eduData, this.eduData.honorGroup.honorDataArray[index]);
        }

        public static AchievementNode CreateInstance()
        {
            return (AchievementNode)UIPackage.CreateObject("SignTaskUI", "AchievementNode");
        }

        public AchievementNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.list = (GList)this.GetChildAt(1);
        }
    }
}
