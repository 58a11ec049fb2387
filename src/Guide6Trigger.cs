/*
 * Runs the base guide check whenever "Guide6CheckNotification" arrives; the subscription is made
 * at construction and ClearNotification removes it using the same name, key and handler. The guide
 * fires only in the education scene with no popup open, after guide 3 is complete, and only when
 * isEventRebirthAppear is set.
 */
using GameLib.NotificationCenter;
using EducationUI;

public class Guide6Trigger : GuideTrigger
{
    private const string Guide6TriggerKey = "Guide6TriggerKey";

    public Guide6Trigger()
    {
        NotificationCenter.Default.Register("Guide6CheckNotification", Guide6TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide6CheckNotification", Guide6TriggerKey, BackHomeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationNode.Instance == null) return;
        if (!Global.Instance.IsEduScene()) return;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;
        if (!DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId3)) return;
        // Guide 4 must also be complete, unless the current event id is 0.
        if (EducationNode.Instance.mainData.currentEventData.id != 0 && !DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId4)) return;
        Triggered = EducationNode.Instance.mainData.isEventRebirthAppear;
    }
}
