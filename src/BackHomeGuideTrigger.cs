/*
 * Raises a guide trigger when the player is back on the education scene with no popup open. The
 * constructor subscribes to the back-home check notification, and each notification runs the
 * inherited CheckCanOperation. ClearNotification unsubscribes using the same name, key and
 * handler.
 */
using GameLib.NotificationCenter;

/// <summary>
/// 回到首页且没有弹窗时触发
/// </summary>
public class BackHomeGuideTrigger : GuideTrigger
{
    private const string BackHomeGuideTriggerKey = "BackHomeGuideTrigger";

    public BackHomeGuideTrigger()
    {
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey,
            BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey,
            BackHomeEvent);
    }

    protected override void CheckTrigger()
    {
        // Reset first so every early return below leaves the trigger off.
        Triggered = false;

        if (EducationUI.EducationNode.Instance == null)
        {
            return;
        }

        if (!Global.Instance.IsEduScene())
        {
            return;
        }

        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
        {
            return;
        }

        Triggered = true;
    }
}
