using System.Collections.Generic;

public delegate void OnEventUnlockUpdate();
public delegate void OnEventUnlockOver();
public delegate void OnEventRefreshUpdate();
public delegate void OnEventRefreshOver();
public delegate void OnEventStatusChange();
/// <summary>
/// Event-task handlers get an EventTaskData, and plain task handlers get a TaskData.
/// </summary>
public delegate void OnEventTaskAction(EventTaskData taskData);
public delegate void OnTaskAction(TaskData taskData);
public delegate void OnTaskGroupAction();

/// <summary>
/// An area's task: seconds played count toward config.Target.Time, and each time the target is
/// reached the reward boost is granted again. expiredTime is when the running boost ends, 0 when
/// none runs.
/// </summary>
public class EventTaskData : UnitSimpleData<EventTaskConfig>
{
    public double expiredTime;

    // Seconds played toward the target.
    public float time;

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        expiredTime = parameters.doubleValue("expiredTime");
        time = parameters.floatValue("time");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["expiredTime"] = expiredTime;
        cacheData["time"] = time;
        return base.toCacheData();
    }
}
