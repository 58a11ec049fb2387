/*
 * Stores one house's runtime state. It binds to a HouseConfig either from a saved id and status or
 * fresh from config. The status moves through the HouseStatus values via unlocking and unlock, and
 * toDictionary writes id and status back out.
 */
using System.Collections.Generic;

public class HouseStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlocking = 2;
    public const int Unlock = 3;
}

public class HouseData
{
    // 房屋配置
    public HouseConfig config { get; private set; }
    public int id { get; private set; }

    // 当前状态
    public int status = HouseStatus.None;

    // 可供产人的
    public bool needProduceManyHuman;

    public Dictionary<string, object> cacheData;

    public HouseData()
    {
        cacheData = new Dictionary<string, object>();
    }

    public void reloadDataByData(Dictionary<string, object> parameters, Dictionary<int, HouseConfig> configs)
    {
        this.id = DictionaryConvert.intValue(parameters, "id");
        // A saved id that is missing from configs throws KeyNotFoundException.
        this.config = configs[this.id];
        this.status = DictionaryConvert.intValue(parameters, "status");
        updateValue();
    }

    public void reloadDataByConfig(HouseConfig config)
    {
        this.config = config;
        this.id = this.config.id;
        // House 1 starts unlocked, and every other house starts locked.
        this.status = this.id == 1 ? HouseStatus.Unlock : HouseStatus.Lock;
        updateValue();
    }

    private void updateValue()
    {  
    }

    public void unlocking() 
    {
        status = HouseStatus.Unlocking;
    }

    public void unlock()
    {
        status = HouseStatus.Unlock;
        // Nothing here clears this flag, and toDictionary does not save it.
        needProduceManyHuman = true;
    }

    public Dictionary<string, object> toDictionary()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        return cacheData;
    }
}
