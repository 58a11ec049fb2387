using System;
using System.Collections.Generic;

/// <summary>
/// One guide: its config, the counts of its saved record, and the trigger that starts it. The
/// trigger exists only while the guide is listed as not complete. While it runs, its steps show
/// one after another.
/// </summary>
public class GuideData
{
    private GuideTrigger _trigger;
    private NPCDialogueStep _step;
    private int _stepIndex;

    public GuideConfig GuideConfig { get; private set; }
    public bool Complete;
    public int CompleteCount;
    public int TriggerCount;

    /// <summary>
    /// Whether the step last recorded for this guide is its last one.
    /// </summary>
    public bool IsLastStep
    {
        get { return DataHandler<GuideDataHandler>.Instance.GetGuideData(GuideConfig.Id).intValue("stepId") >= GuideConfig.Steps.Count; }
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
    /// When the trigger has fired, this guide becomes the running one, from its first step.
    /// </summary>
    public bool CheckGuideTrigger()
    {
        if (_trigger == null || !_trigger.Triggered)
        {
            return false;
        }
        DataHandler<GuideDataHandler>.Instance.CurrentGuideData = this;
        DataHandler<GuideDataHandler>.Instance.IsGuiding = true;
        DataHandler<GuideDataHandler>.Instance.StepCompleteGuideData(this, 0);
        StartStep(0);
        return true;
    }

    private void StartStep(int index)
    {
        _stepIndex = index;
        _step = new NPCDialogueStep();
        _step.Init(GuideConfig.Steps[index], StepCompleteEvent);
        _step.StepPrepare();
    }

    /// <summary>
    /// The step's number (from 1) is recorded; the next step shows, or after the last one the guide
    /// ends on the next frame.
    /// </summary>
    private void StepCompleteEvent()
    {
        DataHandler<GuideDataHandler>.Instance.StepCompleteGuideData(this, _stepIndex + 1);
        if (!IsLastStep)
        {
            StartStep(_stepIndex + 1);
        }
    }

    /// <summary>
    /// Every frame while the guide runs: it ends once its last step is recorded; until then the hand
    /// follows the step's target.
    /// </summary>
    public void UpdateStatus()
    {
        if (IsLastStep)
        {
            DataHandler<GuideDataHandler>.Instance.EndGuideData();
            return;
        }
        _step.StepUpdate();
    }

    /// <summary>
    /// The running step stops waiting and the layer hides, however the guide stops.
    /// </summary>
    public void StepEnd()
    {
        _step.StepEnd();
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
