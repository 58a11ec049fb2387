using System;
using System.Collections.Generic;

/// <summary>
/// 玩家资源: the count of one resource (an area's gold, gems, disaster skill pieces). Data is
/// the saved record, "id" and "count".
/// </summary>
public class ResourceData : IObjectCount, IReloadData
{
    private Dictionary<string, object> _data = new Dictionary<string, object>();

    private int _id;

    public double count { get; private set; }

    public Dictionary<string, object> Data
    {
        get { return _data; }
    }

    public ObjectConfig GetObjectData
    {
        get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", _id); }
    }

    /// <summary>
    /// The record is copied, not kept, so reloading from the config's initData never changes it.
    /// Keys missing from data keep their values; null or empty data changes nothing.
    /// </summary>
    public void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_data, data);
        _id = DictionaryConvert.intValue(_data, "id");
        count = DictionaryConvert.doubleValue(_data, "count");
    }

    public void ReloadCount(double count)
    {
        this.count = count;
        _data["count"] = count;
    }

    public bool CheckEnough(double cost)
    {
        return count >= cost;
    }

    public double GetLackCount(double cost)
    {
        return Math.Max(cost - count, 0);
    }
}
