/*
 * Shows one honor row, made of a progress bar, a localized title and a GetBtn whose controller
 * pages follow the honor's state. reloadByData binds the row to an EducationData and a HonorData
 * and subscribes to three of its events. Each handler ignores events for other honors, then
 * redraws through updateAchievementView or, for progress, redraws only the bar. A tap opens
 * GetRewardWindow only while the honor can be claimed, and Dispose removes the subscriptions
 * before dropping both references.
 */
using FairyGUI;
using UnityEngine;
using DCET;
using EducationUI;

namespace SignTaskUI
{
    public class AchievementCellNode : GComponent
    {
        public HonorData honorData;
        public EducationData eduData;
        public GProgressBar barNode;
        public GTextField titleLabel;
        public GetBtn getBtn;
        public const string URL = "ui://tncknj2cif9o17";
        public override void Dispose()
        {
            // The events hold delegates to this cell, so without removing them they would keep
            // calling into the disposed component.
            eduData.honorGroup.onHonorStatEvent -= this.onHonorStatEvent;
            eduData.honorGroup.onHonorCompleteEvent -= this.onHonorCompleteEvent;
            eduData.claimHonorAction -= this.claimHonorAction;
            eduData = null;
            honorData = null;
            base.Dispose();
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // getBtn is bound by ConstructFromXML during the base call, so the click listener can
            // only be added after it.
            this.getBtn.onClick.Add(this.getBtnEvent);
        }

        public void reloadByData(EducationData eduData, HonorData honorData)
        {
            this.eduData = eduData;
            this.honorData = honorData;

            // The list recycles cells and reloads them many times; removing the handlers before
            // adding them keeps one subscription per event on this EducationData.
            this.eduData.honorGroup.onHonorStatEvent -= this.onHonorStatEvent;
            this.eduData.honorGroup.onHonorCompleteEvent -= this.onHonorCompleteEvent;
            this.eduData.claimHonorAction -= this.claimHonorAction;

            this.eduData.honorGroup.onHonorStatEvent += this.onHonorStatEvent;
            this.eduData.honorGroup.onHonorCompleteEvent += this.onHonorCompleteEvent;
            this.eduData.claimHonorAction += this.claimHonorAction;
            this.updateAchievementView();
        }

        private void getBtnEvent()
        {
            if(!this.honorData.canClaim)
            {
                return;
            }
            SingletonData<PopupManager>.Instance.ShowWindow(new GetRewardWindow(this.honorData));
        }

        void onHonorStatEvent(HonorData data)
        {
            // Progress is applied only while the honor is not claimable, because once it is
            // claimable updateAchievementView holds the bar full. Example: target 50 and current
            // 20 show 20 of 50.
            if(data == this.honorData && !this.honorData.canClaim)
            {
                this.barNode.max = this.honorData.targetCount;
                this.barNode.value = this.honorData.currentCount;
            }
        }

        void onHonorCompleteEvent(HonorData data)
        {
            if(data == this.honorData)
            {
                this.updateAchievementView();
            }
        }

        void claimHonorAction(HonorData data)
        {
            if(data == this.honorData)
            {
                this.updateAchievementView();
            }
        }

        void updateAchievementView()
        {
            // When claimable, the bar is filled to config.getCount(claimCount), and that count
            // fills the title's {0}. Otherwise the button shows "received" at max level or
            // "unfinished", and the bar and title use targetCount and currentCount.
            if(this.honorData.canClaim)
            {
                this.getBtn.getStatus.selectedPage = "finished";

                var maxVal = this.honorData.config.getCount(this.honorData.claimCount);
                this.barNode.max = maxVal;
                this.barNode.value = maxVal;

                this.titleLabel.text = string.Format(Common.LocalizedStringForKey(this.honorData.config.name), maxVal);
            }
            else
            {
                this.getBtn.getStatus.selectedPage = this.honorData.isMaxLevel ? "received" : "unfinished";
                
                this.barNode.max = this.honorData.targetCount;
                this.barNode.value = this.honorData.currentCount;

                this.titleLabel.text = string.Format(Common.LocalizedStringForKey(this.honorData.config.name), this.honorData.targetCount);
            }

            // Gems win over lvUpPiece when both are positive; if both are 0, rewardStatus and
            // countLabel keep what the previous render set.
            if(this.honorData.gem > 0)
            {
                this.getBtn.rewardStatus.selectedPage = "gem";
                this.getBtn.countLabel.text = string.Format("x{0}", this.honorData.gem);
            }
            else if(this.honorData.lvUpPiece > 0)
            {
                this.getBtn.rewardStatus.selectedPage = "advanced";
                this.getBtn.countLabel.text = string.Format("x{0}", this.honorData.lvUpPiece);
            }
        }
        public static AchievementCellNode CreateInstance()
        {
            return (AchievementCellNode)UIPackage.CreateObject("SignTaskUI", "AchievementCellNode");
        }

        public AchievementCellNode()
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
