using System.Collections.Generic;

/// <summary>
/// 广告免费升级(更多): the free upgrades of one owner, id 0 for the human rows, otherwise a
/// disaster id (adFreeUpgrade.json "moreOther" "list").
/// </summary>
public class AdFreeUpgradeOtherData
{
    public int id { get; private set; }

    private Dictionary<string, object> _cacheData = new Dictionary<string, object>();

    public void reloadDataByConfig(int id, Dictionary<string, object> moreOtherConfig)
    {
        this.id = id;
    }

    /// <summary>
    /// The saved dictionary becomes the cache, so keys this class does not know are kept.
    /// </summary>
    public void reloadDataByData(Dictionary<string, object> parameters, Dictionary<string, object> moreOtherConfig)
    {
        _cacheData = parameters;
        id = DictionaryConvert.intValue(parameters, "id");
    }

    /// <summary>
    /// Refreshes and returns the same dictionary every time.
    /// </summary>
    public Dictionary<string, object> toDictionary()
    {
        _cacheData["id"] = id;
        return _cacheData;
    }
}
