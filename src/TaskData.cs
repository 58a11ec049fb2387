//任务数据

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// statCount moves Uncomplete to Complete and claimReward moves Complete to Claim; only start sets
/// a task back to Uncomplete.
/// </summary>
public class TaskStatus
{
    public const int Uncomplete = 0; //进行中(未完成)
    public const int Complete = 1; //完成(未领取)(可领取)
    public const int Claim = 2; //已领取
}

public class TaskData : UnitSimpleData<TaskConfig>
{
    public int id;
    public int status;
    public int count;
    public int currentCount;

    public double process
    {
        get
        {
            // The percentage of the target is clamped: 3 of 4 gives 75, and 5 of 4 still gives
            // 100.
            return 100 * Mathf.Clamp01((float)currentCount / count);
        }
    }

    public string processString
    {
        get
        {
            return $"{currentCount}/{count}";
        }
    }

    override protected void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = DictionaryConvert.intValue(parameters, "id");
        status = DictionaryConvert.intValue(parameters, "status");
        count = DictionaryConvert.intValue(parameters, "count");
        currentCount = DictionaryConvert.intValue(parameters, "currentCount");
    }

    override protected void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        status = TaskStatus.Uncomplete;
        // The target stays 0 until start picks one from config.count.
        count = 0;
        currentCount = 0;
    }

    public void start(int index = 0)
    {
        // The round index is capped at the last entry: targets [5, 10, 20] with index 4 give
        // min(2, 4) = 2, so 20; config.count must not be empty.
        count = config.count[Mathf.Min(config.count.Count - 1, index)];
        currentCount = 0;
        status = TaskStatus.Uncomplete;
    }

    public bool statCount(int type, int c = 1)
    {
        if (config.type != type)
        {
            return false;
        }

        if (status != TaskStatus.Uncomplete)
        {
            return false;
        }

        // Progress past the target is kept. Once Complete, further calls return false without
        // counting. Example: count 3, currentCount 2 and c 1 reach 3 and complete the task.
        currentCount += c;
        if (currentCount >= count)
        {
            status = TaskStatus.Complete;
        }

        return true;
    }

    public bool claimReward()
    {
        if (status != TaskStatus.Complete)
        {
            return false;
        }

        status = TaskStatus.Claim;
        return true;
    }

    public override Dictionary<string, object> toCacheData()
    {
        // Fields are written into cacheData before delegating to the base method.
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["count"] = count;
        cacheData["currentCount"] = currentCount;

        return base.toCacheData();
    }

}
