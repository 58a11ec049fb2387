/*
 * Checks whether the player has enough experience to level up while on the education scene with no
 * popup open. A guide-2 check notification runs the inherited CheckCanOperation. CheckTrigger sets
 * Triggered only after every condition passes.
 */
using GameLib.NotificationCenter;


/// <summary>
/// 升级变新符号时的引导，用于检测当前场景是否满足引导
/// </summary>
public class Guide2Trigger : GuideTrigger
{
    private const string Guide2TriggerKey = "Guide2TriggerKey";

    /// <summary>
    /// 构造函数
    /// </summary>
    public Guide2Trigger()
    {
        NotificationCenter.Default.Register("Guide2CheckNotification", Guide2TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide2CheckNotification", Guide2TriggerKey, BackHomeEvent);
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

        // The threshold is the experience needed for the next level, userLevel + 1. For example,
        // if that returns 100, exp 99 keeps Triggered false and exp 100 sets it.
        GameUserData user = EducationUI.EducationNode.Instance.mainData.userData;
        if (user.exp < user.getLevelExp(user.userLevel + 1))
        {
            //经验还不够升级
            return;
        }
        Triggered = true;
    }
}
