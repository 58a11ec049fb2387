/*
 * Signals a guide step when the education scene is up and a popup window is on top, the reverse of
 * the popup check in the home-screen triggers. Guide-11 notifications call the inherited
 * CheckCanOperation. ClearNotification must pass the same name, key and handler to unsubscribe.
 */
using GameLib.NotificationCenter;

/// <summary>
/// 刚完成引导11  
/// </summary>
public class Guide11Trigger : GuideTrigger
{
    private const string Guide11TriggerKey = "Guide11TriggerKey";

    /// <summary>
    /// 构造函数
    /// </summary>
    public Guide11Trigger()
    {
        NotificationCenter.Default.Register("Guide11TriggerNotification", Guide11TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide11TriggerNotification", Guide11TriggerKey, BackHomeEvent);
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

        // No top window means no trigger here.
        if (SingletonData<PopupManager>.Instance.GetTopWindow() == null)
        {
            return;
        }

        Triggered = true;
    }
}
