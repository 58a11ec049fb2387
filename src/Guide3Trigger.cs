/*
 * On a guide-3 notification, checks whether the main event is active and the user level has
 * reached the unlock level of the event keyed event1. Triggered stays false if the node is
 * missing, the scene is not the education scene, a popup is open or event1 is not found. Otherwise
 * it takes the result of the level comparison.
 */
using GameLib.NotificationCenter;


/// <summary>
/// 主场景角色升级自动变身为09号时的引导，用于检测当前场景是否满足引导
/// </summary>
public class Guide3Trigger : GuideTrigger
{
    private const string Guide3TriggerKey = "Guide3TriggerKey";

    /// <summary>
    /// 构造函数
    /// </summary>
    public Guide3Trigger()
    {
        NotificationCenter.Default.Register("Guide3CheckNotification", Guide3TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide3CheckNotification", Guide3TriggerKey, BackHomeEvent);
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

        if (EducationUI.EducationNode.Instance.mainData.currentEventData.config.Key != "main")
        {
            return;
        }

        // A missing event1 record leaves the trigger off instead of failing when its config is
        // read.
        EventData event1 = DataHandler<EventDataHandler>.Instance.getEventData("event1");
        if (event1 == null)
        {
            return;
        }

        int unlockLevel = event1.config.UnlockLevel;
        int currentLevel = EducationUI.EducationNode.Instance.mainData.userData.userLevel;
        // With an unlock level of 5, level 5 triggers and level 4 does not.
        Triggered = currentLevel >= unlockLevel;
    }
}
