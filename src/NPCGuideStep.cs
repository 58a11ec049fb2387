using System;
using GameLib.NotificationCenter;

/// <summary>
/// A guide step in which the NPC comes in, talks and leaves: prepare shows its text on the guide
/// layer, with the hand over its target, and waits for the notification of the player's action,
/// which completes it. Complete or end stops the waiting and hides the layer; the step is then
/// destroyed and is not prepared again.
/// </summary>
public class NPCGuideStep
{
    protected bool _isDestroyed;

    protected NPCGuideStepStatus _status;

    private GuideStepConfig _config;

    private Action _completeAction;

    public void Init(GuideStepConfig config, Action completeAction)
    {
        _config = config;
        _completeAction = completeAction;
    }

    /// <summary>
    /// A step that waits for a tap on the layer lets no other touch through.
    /// </summary>
    public virtual void StepPrepare()
    {
        _status = NPCGuideStepStatus.ShowText;
        NotificationCenter.Default.Register(_config.Notification, this, StepCompleteEvent);
        Global.Instance.ShowGuideLayerNode(Common.LocalizedStringForKey(_config.Text),
            _config.Notification == GuideNotification.TouchGuideLayerMaskNotification ? GuideNodeLayerTouchStatus.Block : GuideNodeLayerTouchStatus.Normal);
        StepUpdate();
    }

    /// <summary>
    /// The target is looked up on the main screen every frame, since it may come and go (a
    /// disaster walks in).
    /// </summary>
    public void StepUpdate()
    {
        Global.Instance.UpdateGuideLayerNode(_config.Target.Length == 0 ? null : EducationUI.EducationNode.Instance.GetChildByPath(_config.Target));
    }

    private void StepCompleteEvent(NotificationMessage msg)
    {
        StepComplete();
    }

    public virtual void StepComplete()
    {
        StepEnd();
        _completeAction();
    }

    public virtual void StepEnd()
    {
        _status = NPCGuideStepStatus.End;
        _isDestroyed = true;
        NotificationCenter.Default.RemoveRegister(_config.Notification, this, StepCompleteEvent);
        Global.Instance.HiddenGuideLayerNode();
    }
}
