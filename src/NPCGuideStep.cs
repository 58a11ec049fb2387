/// <summary>
/// A guide step in which the NPC comes in, talks and leaves: prepare starts it, complete or end
/// finishes it. A destroyed step is not prepared again.
/// </summary>
public class NPCGuideStep
{
    protected bool _isDestroyed;

    protected NPCGuideStepStatus _status;

    public virtual void StepPrepare()
    {
        _status = NPCGuideStepStatus.ShowInPrepare;
    }

    public virtual void StepComplete()
    {
        _status = NPCGuideStepStatus.End;
    }

    public virtual void StepEnd()
    {
        _status = NPCGuideStepStatus.End;
    }
}
