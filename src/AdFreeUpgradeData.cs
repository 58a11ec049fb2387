using System.Collections.Generic;

/// <summary>
/// 广告免费升级: one kind of free upgrade, id one of the AdFreeUpgradeDataHandler sub-type ids.
/// needUpgradeCount, the paid upgrades needed before it is offered, always comes from the config.
/// </summary>
public class AdFreeUpgradeData
{
    public int id { get; private set; }

    public int needUpgradeCount;

    private Dictionary<string, object> _cacheData = new Dictionary<string, object>();

    /// <summary>
    /// The saved dictionary becomes the cache, so keys this class does not know are kept.
    /// </summary>
    public void reloadDataByData(Dictionary<string, object> parameters)
    {
        _cacheData = parameters;
        id = DictionaryConvert.intValue(parameters, "id");
    }

    public void reloadDataByConfig(int id)
    {
        this.id = id;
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
