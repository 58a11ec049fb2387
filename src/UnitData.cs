using System.Collections.Generic;

/// <summary>
/// An upgradable unit: one UnitValueData per key of types, built from config.values and the saved
/// level ("&lt;key&gt;Level"), or from the config's start level. The subclass adds its own parts in
/// reloadDataOverByData / reloadDataOverByConfig, which run after the values exist.
/// </summary>
public class UnitData<T> : UnitSimpleData<T> where T : UnitConfig
{
    public int id { get; private set; }

    public Dictionary<string, UnitValueData> values { get; private set; }

    public virtual UnitValueType[] types
    {
        get { return null; }
    }

    /// <summary>
    /// With the id, the key of the unit in the object table, e.g. "disaster" + 3.
    /// </summary>
    public virtual string objectTypeKey
    {
        get { return null; }
    }

    public ObjectConfig objectConfig
    {
        get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(objectTypeKey + id); }
    }

    public override void initialize()
    {
        base.initialize();
        values = new Dictionary<string, UnitValueData>();
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        reloadValues(parameters);
        reloadDataOverByData(parameters);
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        reloadValues(null);
        reloadDataOverByConfig();
    }

    private void reloadValues(Dictionary<string, object> parameters)
    {
        id = config.id;
        foreach (UnitValueType type in types)
        {
            UnitValueConfig valueConfig = config.values[type.key];
            values[type.key] = new UnitValueData(valueConfig, parameters.intValue(type.key + "Level", valueConfig.level));
        }
    }

    public virtual void reloadDataOverByData(Dictionary<string, object> parameters)
    {
    }

    public virtual void reloadDataOverByConfig()
    {
    }

    public virtual void upgradeLevel(string key, int level = 1)
    {
        values[key].upgradeLevel(level);
    }

    public virtual void testUpgradeLevel(string key, int level = 1)
    {
        values[key].testUpgradeLevel(level);
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        foreach (KeyValuePair<string, UnitValueData> kv in values)
        {
            cacheData[kv.Key + "Level"] = kv.Value.level;
        }
        return base.toCacheData();
    }
}
