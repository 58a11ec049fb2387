/*
 * Holds every honor's progress for the group config, rebuilt either from the config or from the
 * saved "list". updateValue then indexes the honors by id, adds any the save lacks, sorts them by
 * config order, writes the cache list and groups them by type. statCount routes a reported amount
 * to each honor of that type and raises the stat and complete events.
 */
using System;
using System.Collections.Generic;

public class HonorGroupData : UnitSimpleData<HonorGroupConfig>
{
    public ExtendList<HonorData> honorDataArray { get; private set; }
    public Dictionary<int, HonorData> honorDatas { get; private set; }
    // 上一次打完试炼的时间
    public double lastTrialCompleteTime;

    public event OnHonorAction onHonorStatEvent;
    public event OnHonorAction onHonorCompleteEvent;
    /// <summary>
    /// Honors grouped by config type and filled in updateValue; statCount reads only this grouping.
    /// </summary>
    private Dictionary<int, ExtendList<HonorData>> _honors;

    public bool canClaim
    {
        get
        {
            // This is true as soon as any honor has more levels than claims.
            foreach (HonorData honorData in honorDataArray.ToArray)
            {
                if (honorData.canClaim) return true;
            }
            return false;
        }
    }

    public override void initialize()
    {
        base.initialize();
        honorDatas = new Dictionary<int, HonorData>();
        honorDataArray = new ExtendList<HonorData>();
        _honors = new Dictionary<int, ExtendList<HonorData>>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        foreach (var pair in config.honors)
        {
            HonorData honorData = new HonorData();
            honorData.reloadByConfig(pair.Value);
            honorDataArray.Add(honorData);
        }
        // A fresh group has no trial completion stored, so the time starts at 0.
        lastTrialCompleteTime = 0;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        List<object> arr = DictionaryConvert.listValue(parameters, "list");
        foreach (object obj in arr)
        {
            Dictionary<string, object> dict = ObjectConvert.toDictionary(obj);
            HonorConfig honorConfig;
            // A saved id that config.honors no longer lists is dropped.
            if (!config.honors.TryGetValue(DictionaryConvert.intValue(dict, "id"), out honorConfig)) continue;
            HonorData honorData = new HonorData();
            honorData.reloadByData(dict, honorConfig);
            honorDataArray.Add(honorData);
        }
        // This is read back into the public field that toCacheData writes.
        lastTrialCompleteTime = DictionaryConvert.doubleValue(parameters, "lastTrialCompleteTime");
    }

    protected override void updateValue()
    {
        base.updateValue();
        // 检查配置变化时的数据更新
        foreach (HonorData honorData in honorDataArray)
        {
            honorDatas[honorData.id] = honorData;
        }
        
        foreach (var pair in config.honors)
        {
            // Config honors that are absent from the saved list get fresh level-0 data here.
            if (!honorDatas.ContainsKey(pair.Key))
            {
                HonorData honorData = new HonorData();
                honorData.reloadByConfig(pair.Value);
                honorDataArray.Add(honorData);
                honorDatas[honorData.id] = honorData;
            }
        }
        // 排序
        honorDataArray.Sort((x, y) => { return x.config.order.CompareTo(y.config.order); });

        // 索引
        List<object> arr = new List<object>();
        foreach (HonorData honorData in honorDataArray)
        {
            arr.Add(honorData.toCacheData());
        }
        cacheData["list"] = arr;

        foreach (var honorData in honorDataArray)
        {
            ExtendList<HonorData> honorList = null;
            if (!_honors.TryGetValue(honorData.config.type, out honorList))
            {
                honorList = new ExtendList<HonorData>();
                _honors[honorData.config.type] = honorList;
            }
            honorList.Add(honorData);
        }
    }

    public void statCount(int type, HonorParameters parameters)
    {
        // _honors must already hold this type, since the dictionary indexer throws
        // KeyNotFoundException for a type that no honor uses.
        foreach (HonorData honorData in _honors[type].ToArray)
        {
            bool succ = false;
            if (honorData.statCount(type, parameters, ref succ))
            {
                if (onHonorStatEvent != null)
                {
                    onHonorStatEvent(honorData);
                }
            }
            // For the same honor, the complete event follows the stat event when that amount
            // reached its target.
            if (succ)
            {
                if (onHonorCompleteEvent != null)
                {
                    onHonorCompleteEvent(honorData);
                }
            }
        }
    }

    public override Dictionary<string, object> toCacheData()
    {
        foreach (HonorData honorData in honorDataArray)
        {
            // The returned dictionaries are discarded; each honor only rewrites its own cacheData
            // fields.
            honorData.toCacheData();
        }
        cacheData["lastTrialCompleteTime"] = lastTrialCompleteTime;
        return base.toCacheData();
    }
}
