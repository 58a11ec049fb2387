//任务数据

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stay while tasks run. checkNextExtra moves to Prepare when all tasks are claimed and extra
/// rounds remain, or to Over at the limit. setNextExtra returns Prepare to Stay, and start returns
/// any status to Stay.
/// </summary>
public class TaskGroupStatus
{
    public const int Stay = 0; //正常
    public const int Prepare = 1; //准备切换下一轮额外任务
    public const int Over = 2; //结束
}

public class TaskGroupData : UnitSimpleData<TaskGroupConfig>
{
    public int remainTime { get; private set; }
    public int targetTime { get; private set; }

    /// <summary>
    /// taskDataArray is sorted by id in updateValue, and taskDatas indexes the same objects by id
    /// for statCount.
    /// </summary>
    public ExtendList<TaskData> taskDataArray { get; private set; }
    public Dictionary<int, TaskData> taskDatas { get; private set; }
    public TaskExtraData extraData { get; private set; }

    public int status { get; private set; }

    public event OnTaskGroupAction onTaskGroupStartEvent;
    public event OnTaskAction onTaskGroupStatEvent;
    public event OnTaskGroupAction onTaskGroupUpdateEvent;
    public event OnTaskGroupAction onTaskGroupPrepareNextExtraEvent;
    public event OnTaskGroupAction onTaskGroupSetNextExtraEvent;
    public event OnTaskAction onTaskCompleteEvent;

    /// <summary>
    /// True when any task is Complete but not yet claimed; an empty list gives false.
    /// </summary>
    public bool canClaim
    {
        get
        {
            foreach (TaskData td in taskDataArray.ToArray)
            {
                if (td.status == TaskStatus.Complete)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// An empty list gives true, so a group without tasks counts as fully claimed in
    /// checkNextExtra.
    /// </summary>
    public bool allClaim
    {
        get
        {
            foreach (TaskData td in taskDataArray.ToArray)
            {
                if (td.status != TaskStatus.Claim)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public override void initialize()
    {
        base.initialize();

        taskDatas = new Dictionary<int, TaskData>();
        taskDataArray = new ExtendList<TaskData>();
    }

    override protected void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        // A fresh setup builds tasks from config, loads extra data from config alone and calls
        // start, which sets the first targets and the reset time and fires events.
        foreach (KeyValuePair<int, TaskConfig> kv in config.tasks)
        {
            TaskData td = new TaskData();
            td.reloadByConfig(kv.Value);
            taskDataArray.Add(td);
        }

        targetTime = 0;
        reloadExtraData(null);
        start();
    }

    override protected void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        foreach (object v in DictionaryConvert.listValue(parameters, "list"))
        {
            Dictionary<string, object> d = v.toDictionary();
            TaskConfig taskConfig;
            // A saved task whose id the config no longer lists is dropped.
            if (!config.tasks.TryGetValue(DictionaryConvert.intValue(d, "id"), out taskConfig)) continue;
            TaskData td = new TaskData();
            td.reloadByData(d, taskConfig);
            taskDataArray.Add(td);
        }

        // The saved targetTime and status are restored without calling start, so updateByNtpTime
        // later decides whether the reset time has passed.
        targetTime = DictionaryConvert.intValue(parameters, "targetTime");
        reloadExtraData(parameters);
        status = DictionaryConvert.intValue(parameters, "status");
    }

    void reloadExtraData(Dictionary<string, object> parameters)
    {
        extraData = new TaskExtraData();
        extraData.reloadData(DictionaryConvert.dictionaryValue(parameters, "extra"), config.extra);
    }

    override protected void updateValue()
    {
        base.updateValue();

        remainTime = 0;

        //刷新索引
        foreach (TaskData td in taskDataArray)
        {
            // Keyed by task id, so a later task with the same id replaces the entry.
            taskDatas[td.id] = td;
        }

        //排序
        taskDataArray.Sort((TaskData x, TaskData y) => { return x.id.CompareTo(y.id); });

        //刷新缓存数据
        List<object> ba = new List<object>();
        foreach (TaskData td in taskDataArray)
        {
            ba.Add(td.toCacheData());
        }
        cacheData["list"] = ba;

        // Every updateValue ends with checkNextExtra, so status can change here whenever all tasks
        // are claimed.
        checkNextExtra();
    }

    public void start()
    {
        // Every task restarts at round 0 and the extra-round counter is reset.
        status = TaskGroupStatus.Stay;

        //任务
        foreach (TaskData td in taskDataArray.ToArray)
        {
            td.start(0);
        }
        //额外任务
        extraData.start();

        //重置刷新时间
        double ntpTime = NTPManger.Instance.doubleTime;
        // Unix epoch plus the NTP seconds, turned to local time, gives the current local time, so
        // the reset falls at local midnight.
        DateTime utc = DTC.UnixDateTime.AddSeconds(ntpTime);
        DateTime currentDT = TimeZoneInfo.ConvertTime(utc, TimeZoneInfo.Local);
        // zeroDT is today's local midnight, and adding TimeConfig.SECONDS_OF_DAY gives the reset
        // moment. Example: at 22:30:00 with the reset at the next midnight, remainTime is 5400 + 2
        // = 5402, and targetTime is the NTP seconds plus 5402.
        DateTime zeroDT = new DateTime(currentDT.Year, currentDT.Month, currentDT.Day);
        DateTime targetDT = zeroDT.AddSeconds(TimeConfig.SECONDS_OF_DAY);
        //延迟2秒钟
        remainTime = (int)(targetDT - currentDT).TotalSeconds + 2;
        // targetTime is in absolute NTP seconds, so it stays valid across saves; the cast drops
        // fractional seconds.
        targetTime = (int)ntpTime + remainTime;

        // Events fire after targets and times are set, so listeners read the new values.
        if (onTaskGroupStartEvent != null)
        {
            onTaskGroupStartEvent();
        }
        if (onTaskGroupUpdateEvent != null)
        {
            onTaskGroupUpdateEvent();
        }

        Debug.Log($"task.start.remainTime:{remainTime}, targetTime:{targetTime}");
    }

    /// <summary>
    /// Returns true only when the reset time has arrived and start ran. Otherwise it refreshes
    /// remainTime (targetTime 1000 at NTP 990 gives 10) and fires the update event.
    /// </summary>
    public bool updateByNtpTime(int ntpTime)
    {
        bool isStart = false;
        if (targetTime <= ntpTime)
        {
            start();
            isStart = true;
        }
        else
        {
            remainTime = targetTime - ntpTime;
            if (onTaskGroupUpdateEvent != null)
            {
                onTaskGroupUpdateEvent.Invoke();
            }
        }
        return isStart;
    }

    public void statCount(int type)
    {
        // Looks up the task whose id equals the type value, so task ids must match TaskType
        // constants; a missing id throws KeyNotFoundException.
        TaskData td = taskDatas[type];
        if (td.statCount(type))
        {
            if (onTaskGroupStatEvent != null)
            {
                onTaskGroupStatEvent(td);
            }
            // TaskData.statCount refuses tasks that are no longer Uncomplete, so this event fires
            // once per round, on the count that reaches the target.
            if (td.status == TaskStatus.Complete && onTaskCompleteEvent != null) {
                onTaskCompleteEvent(td);
            }
        }
    }

    public void checkNextExtra()
    {
        // Acts only from Stay, so calls after the first switch do nothing. Both outcomes share one
        // event, and listeners tell Prepare from Over by reading status.
        if(status == TaskGroupStatus.Stay && allClaim)
        {
            //是否已达上限
            if (!extraData.isMaxCount)
            {
                status = TaskGroupStatus.Prepare;
            }
            else
            {
                status = TaskGroupStatus.Over;
            }
            //通知
            if (onTaskGroupPrepareNextExtraEvent != null)
            {
                onTaskGroupPrepareNextExtraEvent();
            }
        }
    }

    public void setNextExtra()
    {
        if(status != TaskGroupStatus.Prepare)
        {
            return;
        }
        status = TaskGroupStatus.Stay;
        foreach (TaskData td in taskDataArray.ToArray)
        {
            // The round index is currentCount + 1, read before next increments it, so the first
            // extra round uses index 1 of each task's targets.
            td.start(extraData.currentCount + 1);
        }
        extraData.next();
        if (onTaskGroupSetNextExtraEvent != null)
        {
            onTaskGroupSetNextExtraEvent();
        }
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["status"] = status;
        cacheData["targetTime"] = targetTime;
        cacheData["extra"] = extraData.toCacheData();
        foreach (TaskData td in taskDataArray)
        {
            // Each task refreshes its own cache data; the returned dictionaries are not stored
            // here, since "list" is only rebuilt in updateValue.
            td.toCacheData();
        }
        return base.toCacheData();
    }
}
