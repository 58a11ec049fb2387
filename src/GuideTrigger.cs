/// <summary>
/// Base guide trigger. Init binds it to a guide id, its config and the handler's per-guide data.
/// Checks then go through CheckCanOperation or CheckBattleCanOperation. Each returns early when the
/// trigger is destroyed or unbound, when its data is missing or complete, or while another guide is
/// running. Otherwise it recomputes Triggered through the overridable CheckTrigger and passes
/// GuideData to the handler. ClearGuideData ends this lifecycle.
/// </summary>
public class GuideTrigger
{
    public bool Triggered;
    public int Id;
    public GuideConfig GuideConfig;
    public GuideData GuideData;
    protected bool _isDestroyed;

    // Functions
    public virtual void ResetTrigger()
    {
        Triggered = false;
    }

    public virtual void ClearUserData()
    {
    }

    public virtual bool GuideTriggered()
    {
        CheckTrigger();

        return Triggered;
    }

    public virtual void CheckCanOperation()
    {
        if (_isDestroyed)
        {
            return;
        }

        if (Id == 0)
        {
            return;
        }

        // Only this path honours the global DontTriggerGuide flag; CheckBattleCanOperation skips
        // that check.
        if (Global.Instance.DontTriggerGuide)
        {
            return;
        }

        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }

        if (GuideData == null)
        {
            return;
        }

        if (GuideData.Complete)
        {
            return;
        }

        CheckTrigger();
        DataHandler<GuideDataHandler>.Instance.CheckGuideTrigger(GuideData);
    }

    public virtual void CheckBattleCanOperation()
    {
        if (_isDestroyed)
        {
            return;
        }

        if (Id == 0)
        {
            return;
        }

        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }

        if (GuideData == null)
        {
            return;
        }

        if (GuideData.Complete)
        {
            return;
        }

        CheckTrigger();
        DataHandler<GuideDataHandler>.Instance.CheckGuideTrigger(GuideData);
    }

    public void Init(GuideConfig guideConfig)
    {
        Id = guideConfig.Id;
        GuideConfig = guideConfig;
        GuideData = DataHandler<GuideDataHandler>.Instance.GetGuideInstanceData(guideConfig.Id);
        ResetTrigger();
    }

    protected virtual void CheckTrigger()
    {
        // This default has no conditions, so a subclass that does not override it always reports
        // true.
        Triggered = true;
    }

    public void ClearGuideData()
    {
        // Setting this flag and zeroing Id each make both check methods return early from now on.
        _isDestroyed = true;
        ClearNotification();
        Id = 0;
    }

    protected virtual void ClearNotification()
    {
    }
}
