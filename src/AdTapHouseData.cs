using System;
using System.Collections.Generic;
using UnityEngine;

/*
 * @Description: 点击房子广告 
 * @Date: 2024-11-13 10:46:25
 */
public class AdTapHouseData : UnitSimpleData<AdTapHouseConfig>
{
    public int count { get; private set; }
    
    /// <summary>
    /// 时间过期了
    /// </summary>
    public double expiredTime;
    
    /// <summary>
    /// 加速模块
    /// </summary>
    public ResourceMultipleData multipleData { get; private set; }
    
    public double percent
    {
        // Ratio of stored boost time to the configured cap, clamped to 1; a config.max of zero
        // divides by zero.
        get { return Math.Min(multipleData.remainTime / config.max, 1); }
    }

    public double nextPercent
    {
        get { return Math.Min((nextTime + multipleData.remainTime) / config.max, 1); }
    }

    public double nextTime
    {
        // Reads the entry the next updateCount grants, the one at the current count, clamped to the
        // last entry, so taps beyond the table keep the final time. With time [10,20,30] and count 5,
        // this is 30.
        get { return config.time[Mathf.Min(config.time.Count - 1, count)]; }
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        
        count = DictionaryConvert.intValue(parameters, "count");
        expiredTime = DictionaryConvert.doubleValue(parameters, "expiredTime");
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        count = 0;
        expiredTime = 0;
    }

    protected override void updateValue()
    {
        base.updateValue();
        multipleData = new ResourceMultipleData();
        multipleData.module = "adTapHouse";
    }
    
    /// <summary>
    /// 计数
    /// </summary>
    public double updateCount(bool update = true)
    {
        // Uses the entry at count, clamped to the last entry. Passing update false leaves count
        // unchanged, so the same amount is granted again next time.
        var addTime = config.time[Mathf.Min(config.time.Count - 1, count)];
        // Remaining time never exceeds config.max; any excess from this tap is dropped, though the
        // full addTime is still returned.
        multipleData.setRemainTime(Math.Min(multipleData.remainTime + addTime, config.max));

        if (update)
        {
            count++;
        }
        return addTime;
    }

    public override Dictionary<string, object> toCacheData()
    {
        // Fields are written into cacheData before the base call, so they are included in the
        // returned dictionary.
        cacheData["count"] = count;
        cacheData["expiredTime"] = expiredTime;
        return base.toCacheData();
    }
}
