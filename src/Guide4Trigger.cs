/*
 * Turns the trigger on when the player returns home to the education scene, no popup is open and
 * the current event key is event1. It listens on the same back-home check notification as
 * BackHomeGuideTrigger and Guide12Trigger, each under its own key, so one broadcast makes all
 * three re-evaluate.
 */
using GameLib.NotificationCenter;


/// <summary>
/// 主場景切換為篝火文明场景触发
/// </summary>
public class Guide4Trigger : GuideTrigger
{
    private const string Guide4TriggerKey = "Guide4TriggerKey";

    /// <summary>
    /// 构造函数
    /// </summary>
    public Guide4Trigger()
    {
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", Guide4TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    /// <summary>
    /// 清理通知
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", Guide4TriggerKey, BackHomeEvent);
    }

    /// <summary>
    /// 检测能否触发
    /// </summary>
    protected override void CheckTrigger()
    {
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

        // Any other event key, including main, leaves Triggered false.
        if (EducationUI.EducationNode.Instance.mainData.currentEventData.config.Key != "event1")
        {
            return;
        }
        Triggered = true;
    }
}
