/*
 * Counts the extra task rounds begun against the configured limit, and saves count and
 * currentCount through cacheData. TaskGroupData resets it in start and advances it with next when
 * it opens another round.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskExtraData : UnitSimpleData<TaskExtraConfig>
{
    public int count;
    public int currentCount;

    public bool isMaxCount
    {
        get
        {
            // Compares with config.count, not the saved count field. With a limit of 2, two
            // setNextExtra calls bring currentCount to 2, so the third full claim ends the group
            // instead of preparing another round.
            return currentCount >= config.count;
        }
    }

    override protected void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        count = DictionaryConvert.intValue(parameters, "count");
        currentCount = DictionaryConvert.intValue(parameters, "currentCount");
    }

    override protected void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        count = config.count;
        currentCount = 0;
    }

    public void start()
    {
        count = config.count;
        currentCount = 0;
    }

    public void next()
    {
        currentCount += 1;
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["count"] = count;
        cacheData["currentCount"] = currentCount;

        return base.toCacheData();
    }
}
