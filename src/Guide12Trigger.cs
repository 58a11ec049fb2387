/*
 * Decides whether the guide after step 12 may start: it needs the education scene, no popup, a
 * user level of at least 16 and a visible output prop node. One handler is registered under one
 * key for two notifications, the guide-12 one and the shared back-home check, so either can start
 * a recheck. ClearNotification removes both registrations.
 */
using GameLib.NotificationCenter;

/// <summary>
/// 完成引导12后，准备打开左下角道具栏 
/// </summary>
public class Guide12Trigger : GuideTrigger
{
    private const string Guide12TriggerKey = "Guide12TriggerKey";

    /// <summary>
    /// 构造函数
    /// </summary>
    public Guide12Trigger()
    {
        NotificationCenter.Default.Register("Guide12TriggerNotification", Guide12TriggerKey,
            BackHomeEvent);
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", Guide12TriggerKey, BackHomeEvent);
        
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide12TriggerNotification", Guide12TriggerKey,
            BackHomeEvent);
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", Guide12TriggerKey, BackHomeEvent);
    }

    /// <summary>
    /// 检测是否触发这个步骤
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

        // Level 15 stops here, while level 16 or higher moves on to the visibility check.
        if (EducationUI.EducationNode.Instance.mainData.userData.userLevel < 16)
        {
            return;
        }

        // A hidden prop node keeps the trigger off even when the level is high enough.
        if (!EducationUI.EducationNode.Instance.topNode.outputPropNode.visible)
        {
            return;
        }

        Triggered = true;
    }
}
