/*
 * Reports whether the main event is current, no popup is open and the unlockAdTapHouse flag in the
 * main data is set. A guide-5 check notification calls the inherited CheckCanOperation.
 * CheckTrigger clears Triggered first so each early exit reports false.
 */
using GameLib.NotificationCenter;


/// <summary>
/// 点击了幻象按钮，开启幻象发生器界面后
/// </summary>
public class Guide5Trigger : GuideTrigger
{
    private const string Guide5TriggerKey = "Guide5TriggerKey";

    /// <summary>
    /// 构造函数
    /// </summary>
    public Guide5Trigger()
    {
        NotificationCenter.Default.Register("Guide5CheckNotification", Guide5TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide5CheckNotification", Guide5TriggerKey, BackHomeEvent);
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

        // Only the main event qualifies, and other events stop before the flag is read.
        if (EducationUI.EducationNode.Instance.mainData.currentEventData.config.Key != "main")
        {
            return;
        }

        // The flag's value becomes the result directly.
        Triggered = EducationUI.EducationNode.Instance.mainData.unlockAdTapHouse;
    }
}
