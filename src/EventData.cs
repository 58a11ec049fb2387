using System.Collections.Generic;

/// <summary>
/// One area: its status, its own gold, the time the player was away from it, and its task and
/// rebirth when the config names them.
/// </summary>
public class EventData : UnitSimpleData<EventConfig>
{
    public enum Status
    {
        Unlocked = EventStatus.Unlock,
    }

    private readonly EventTaskConfig _taskConfig;
    private readonly EventRebirthConfig _rebirthConfig;

    // NTP seconds when the player last left the area; 0 once that time away has been paid.
    private double _lastOfflineTime;

    public int id { get; private set; }

    // An EventStatus value.
    public int status;

    public ObjectConfig objectConfig { get; private set; }
    public EventTaskData taskData { get; private set; }
    public EventRebirthData rebirthData { get; private set; }

    public EventData(EventTaskConfig taskConfig, EventRebirthConfig rebirthConfig)
    {
        _taskConfig = taskConfig;
        _rebirthConfig = rebirthConfig;
    }

    public bool containsTask
    {
        get { return taskData != null; }
    }

    public bool containsRebirth
    {
        get { return rebirthData != null; }
    }

    /// <summary>
    /// Only progress in the main area opens systems.
    /// </summary>
    public bool updateUnlockSystem
    {
        get { return config.Key == SettingManager.MainSceneName; }
    }

    /// <summary>
    /// Each area has its own gold: "resourceGold" in area 0, "resourceGold1".. in the others.
    /// </summary>
    public string goldObjectKey
    {
        get { return id == 0 ? "resourceGold" : "resourceGold" + id; }
    }

    // The resource id of that gold.
    public int goldKey
    {
        get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(goldObjectKey).Id; }
    }

    /// <summary>
    /// Seconds since the player left the area; setting 0 marks that time as paid.
    /// </summary>
    public int offlineDuration
    {
        get { return _lastOfflineTime > 0 ? (int)(NTPManger.Instance.doubleTime - _lastOfflineTime) : 0; }
        set { _lastOfflineTime = value > 0 ? NTPManger.Instance.doubleTime - value : 0; }
    }

    public void updateLastOfflineTime()
    {
        _lastOfflineTime = NTPManger.Instance.doubleTime;
    }

    /// <summary>
    /// Counts dt toward the task's target; true each time the target is reached, and the count
    /// starts over.
    /// </summary>
    public bool upgradeTaskByTime(float dt)
    {
        taskData.time += dt;
        if (taskData.time < taskData.config.Target.Time)
        {
            return false;
        }
        taskData.time = 0;
        return true;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        status = parameters.intValue("status");
        _lastOfflineTime = parameters.doubleValue("lastOfflineTime");
        reloadChildren(parameters);
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        // A new player starts in the main area; the others open by level.
        status = config.Key == SettingManager.MainSceneName ? EventStatus.Unlock : EventStatus.Lock;
        reloadChildren(null);
    }

    private void reloadChildren(Dictionary<string, object> parameters)
    {
        if (_taskConfig != null)
        {
            taskData = new EventTaskData();
            taskData.reloadData(parameters.dictionaryValue("task"), _taskConfig);
        }
        if (_rebirthConfig != null)
        {
            rebirthData = new EventRebirthData();
            rebirthData.reloadData(parameters.dictionaryValue("rebirth"), _rebirthConfig);
        }
    }

    protected override void updateValue()
    {
        base.updateValue();
        id = config.Id;
        objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("event" + id);
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["lastOfflineTime"] = _lastOfflineTime;
        if (containsTask)
        {
            cacheData["task"] = taskData.toCacheData();
        }
        if (containsRebirth)
        {
            cacheData["rebirth"] = rebirthData.toCacheData();
        }
        return base.toCacheData();
    }
}
