using UnityEngine;

/// <summary>
/// The daily tasks (task.json, table "task"). A task's id is its TaskType.
/// </summary>
public sealed class TaskDataHandler : DataHandler<TaskDataHandler>
{
    private TaskGroupConfig _taskGroupConfig;

    public TaskGroupData taskGroup { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "task.json";
        _tableName = "task";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _taskGroupConfig = new TaskGroupConfig(_config);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // Without a save the first round starts at once.
        taskGroup = new TaskGroupData();
        taskGroup.reloadData(_userData.dictionaryValue("task"), _taskGroupConfig);
        SingletonData<TimerManager>.Instance.Add(1f, 0, updateByNtpTime);
        _userData["task"] = taskGroup.toCacheData();
    }

    public override void SaveCacheData()
    {
        taskGroup.toCacheData();
        base.SaveCacheData();
    }

    /// <summary>
    /// The new day (midnight) is checked every second; when it comes a new round starts and is saved.
    /// </summary>
    private void updateByNtpTime(object param)
    {
        if (taskGroup.updateByNtpTime(NTPManger.Instance.time))
        {
            SaveCacheData();
        }
    }
}
