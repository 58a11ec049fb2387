using System;
using System.Collections.Generic;

/// <summary>
/// One guide: its config, the counts of its saved record, and the trigger that starts it. The
/// trigger exists only while the guide is listed as not complete.
/// </summary>
public class GuideData
{
    private GuideTrigger _trigger;

    public GuideConfig GuideConfig { get; private set; }
    public bool Complete;
    public int CompleteCount;
    public int TriggerCount;

    /// <summary>
    /// Whether the step last recorded for this guide is its last one.
    /// </summary>
    public bool IsLastStep
    {
        get { return DataHandler<GuideDataHandler>.Instance.GetGuideData(GuideConfig.Id).intValue("stepId") >= GuideConfig.LastStepId; }
    }

    public void ReloadData(Dictionary<string, object> record)
    {
        Complete = record.boolValue("complete");
        CompleteCount = record.intValue("completeCount");
        TriggerCount = record.intValue("triggerCount");
    }

    public void UpdateGuideConfig(GuideConfig config)
    {
        GuideConfig = config;
    }

    /// <summary>
    /// A guide starts with no trigger; CreateCondition makes it once the guide is listed.
    /// </summary>
    public void Init()
    {
        _trigger = null;
    }

    /// <summary>
    /// Creates the trigger named by the config, which finds this guide in the handler's list.
    /// </summary>
    public void CreateCondition()
    {
        _trigger = (GuideTrigger)Activator.CreateInstance(Type.GetType(GuideConfig.Trigger.ClassName));
        _trigger.Init(GuideConfig);
    }

    /// <summary>
    /// When the trigger has fired, this guide becomes the running one.
    /// </summary>
    public bool CheckGuideTriggere()
    {
        if (_trigger == null || !_trigger.Triggered)
        {
            return false;
        }
        DataHandler<GuideDataHandler>.Instance.CurrentGuideData = this;
        DataHandler<GuideDataHandler>.Instance.IsGuiding = true;
        return true;
    }

    /// <summary>
    /// Every frame while the guide runs: it ends once its last step is recorded.
    /// </summary>
    public void UpdateStatus()
    {
        if (IsLastStep)
        {
            DataHandler<GuideDataHandler>.Instance.EndGuideData();
        }
    }

    /// <summary>
    /// The trigger stops listening for good.
    /// </summary>
    public void Stop()
    {
        if (_trigger != null)
        {
            _trigger.ClearGuideData();
            _trigger = null;
        }
    }
}
