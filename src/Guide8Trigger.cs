/*
 * Runs the base guide check whenever "Guide8CheckNotification" arrives; the subscription is made
 * at construction and ClearNotification removes it using the same name, key and handler. The guide
 * fires only in the education scene, with no popup on top, and only while the current event's
 * config key is "main".
 */
using GameLib.NotificationCenter;
using EducationUI;

public class Guide8Trigger : GuideTrigger
{
    private const string Guide8TriggerKey = "Guide8TriggerKey";

    public Guide8Trigger()
    {
        NotificationCenter.Default.Register("Guide8CheckNotification", Guide8TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide8CheckNotification", Guide8TriggerKey, BackHomeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationNode.Instance == null) return;
        if (!Global.Instance.IsEduScene()) return;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;
        if (EducationNode.Instance.mainData.currentEventData.config.Key != "main") return;
        Triggered = true;
    }
}
