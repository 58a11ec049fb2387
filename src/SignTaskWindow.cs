/*
 * Hosts three tabs (sign-in, daily tasks and achievements) switched by one status controller and
 * filled from educationData. OnInit reloads all three nodes and selects the first tab with
 * something to claim: sign data, then tasks, then honors; if none applies, the controller keeps
 * its index. It then runs statusChanedEvent once by hand so the badges match that tab. Two
 * taskGroup events, subscribed at the end of OnInit and removed in Dispose, keep the task node's
 * page in step with the task group's state.
 */
using EducationLib.Data;
using FairyGUI;
using SignTaskUI;

/// <summary>
/// SignTaskWindow
/// </summary>
public class SignTaskWindow : PopupWindow<SignTaskMainNode>
{
    private BaseUISource _uiSource;

    public SignTaskWindow() : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "SignTaskUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "SignTaskUI";
        this.ResourceName = "SignTaskMainNode";
    }

    public override void Dispose()
    {
        this.educationData.taskGroup.onTaskGroupPrepareNextExtraEvent -= this.onTaskGroupPrepareExtraNextEvent;
        this.educationData.taskGroup.onTaskGroupSetNextExtraEvent -= this.onTaskGroupSetNextExtraEvent;
        this._uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        this.mainNode.adapterNode.mainNode.status.onChanged.Add(this.statusChanedEvent);

        this.mainNode.adapterNode.mainNode.signTabNode.text = Common.LocalizedStringForKey("每日签到");
        this.mainNode.adapterNode.mainNode.taskTabNode.text = Common.LocalizedStringForKey("每日任务");
        this.mainNode.adapterNode.mainNode.achievementTabNode.text = Common.LocalizedStringForKey("成就");

        this.mainNode.adapterNode.mainNode.signNode.reloadByData(this.educationData);
        this.mainNode.adapterNode.mainNode.taskNode.reloadByData(this.educationData);
        this.mainNode.adapterNode.mainNode.achievementNode.reloadByData(this.educationData);

        if (this.mainNode.adapterNode.mainNode.signNode.signData != null)
        {
            this.mainNode.adapterNode.mainNode.status.selectedIndex = 0;
        }
        else if (this.educationData.canClaimTask)
        {
            this.mainNode.adapterNode.mainNode.status.selectedIndex = 1;
        }
        else if (this.educationData.canClaimHonor)
        {
            this.mainNode.adapterNode.mainNode.status.selectedIndex = 2;
        }

        this.statusChanedEvent();

        this.educationData.taskGroup.onTaskGroupPrepareNextExtraEvent += this.onTaskGroupPrepareExtraNextEvent;
        this.educationData.taskGroup.onTaskGroupSetNextExtraEvent += this.onTaskGroupSetNextExtraEvent;
    }

    private void statusChanedEvent()
    {
        // The tab being shown always gets newStatus 0, and each other tab gets 1 when it has
        // something to claim. Example: on tab 0 with canClaimTask true and canClaimHonor false,
        // the task tab shows 1 and the achievement tab shows 0.
        if (this.mainNode.adapterNode.mainNode.status.selectedIndex == 0)
        {
            this.mainNode.adapterNode.mainNode.taskTabNode.newStatus.selectedIndex = this.educationData.canClaimTask ? 1 : 0;
            this.mainNode.adapterNode.mainNode.signTabNode.newStatus.selectedIndex = 0;
            this.mainNode.adapterNode.mainNode.achievementTabNode.newStatus.selectedIndex = this.educationData.canClaimHonor ? 1 : 0;
        }
        else if (this.mainNode.adapterNode.mainNode.status.selectedIndex == 1)
        {
            this.mainNode.adapterNode.mainNode.taskTabNode.newStatus.selectedIndex = 0;
            this.mainNode.adapterNode.mainNode.signTabNode.newStatus.selectedIndex = this.mainNode.adapterNode.mainNode.signNode.signData == null ? 0 : 1;
            this.mainNode.adapterNode.mainNode.achievementTabNode.newStatus.selectedIndex = this.educationData.canClaimHonor ? 1 : 0;

            // Opening the task tab also syncs the task node's page from the task group.
            this.onTaskGroupPrepareExtraNextEvent();
        }
        else
        {
            this.mainNode.adapterNode.mainNode.taskTabNode.newStatus.selectedIndex = this.educationData.canClaimTask ? 1 : 0;
            this.mainNode.adapterNode.mainNode.signTabNode.newStatus.selectedIndex = this.mainNode.adapterNode.mainNode.signNode.signData == null ? 0 : 1;
            this.mainNode.adapterNode.mainNode.achievementTabNode.newStatus.selectedIndex = 0;
        }
    }

    private void onTaskGroupPrepareExtraNextEvent()
    {
        // Maps Stay, Prepare and Over to pages 0, 1 and 2. Any other status leaves the page as it
        // was.
        if (this.educationData.taskGroup.status == TaskGroupStatus.Stay)
        {
            this.mainNode.adapterNode.mainNode.taskNode.status.selectedIndex = 0;
        }
        else if (this.educationData.taskGroup.status == TaskGroupStatus.Prepare)
        {
            this.mainNode.adapterNode.mainNode.taskNode.status.selectedIndex = 1;
        }
        else if (this.educationData.taskGroup.status == TaskGroupStatus.Over)
        {
            this.mainNode.adapterNode.mainNode.taskNode.status.selectedIndex = 2;
        }

        // The taskextra ad impression is tracked each time page 1 ends up selected, including
        // every time the task tab is opened again.
        if (this.mainNode.adapterNode.mainNode.taskNode.status.selectedIndex == 1)
        {
            AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id, "taskextra");
        }
    }

    private void onTaskGroupSetNextExtraEvent()
    {
        this.onTaskGroupPrepareExtraNextEvent();

        // The task node is reloaded only when page 0 is selected after the sync.
        if (this.mainNode.adapterNode.mainNode.taskNode.status.selectedIndex == 0)
        {
            this.mainNode.adapterNode.mainNode.taskNode.reloadByData(this.educationData);
        }
    }
}
