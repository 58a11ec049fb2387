/*
 * Runs the base guide check whenever "Guide9CheckNotification" arrives; the subscription is made
 * at construction and ClearNotification removes it using the same name, key and handler. The guide
 * fires only in the education scene, with no popup on top, and only while the current event's
 * config key is "main".
 */
using GameLib.NotificationCenter;
using EducationUI;

public class Guide9Trigger : GuideTrigger
{
    private const string Guide9TriggerKey = "Guide9TriggerKey";

    public Guide9Trigger()
    {
        NotificationCenter.Default.Register("Guide9CheckNotification", Guide9TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide9CheckNotification", Guide9TriggerKey, BackHomeEvent);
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
