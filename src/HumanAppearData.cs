/*
 * Tracks the current appearance level and resolves it to one entry of the HumanAppearConfig array.
 * reloadData takes the saved level or starts at 1, and updateLevel advances it.
 */
using System.Collections.Generic;

public class HumanAppearData
{
    public int level { get; private set; }
    public Dictionary<string, object> cacheData;

    public HumanAppearConfig[] config { get; private set; }
    public HumanAppearConfig appearConfig
    {
        get
        {
            // The level is 1-based, so level 1 reads config[0].
            return config[level - 1];
        }
    }

    public HumanAppearData()
    {
        cacheData = new Dictionary<string, object>();
    }

    public void reloadData(Dictionary<string, object> parameters, HumanAppearConfig[] config)
    {
        this.config = config;
        // A null dictionary means there is no saved data, so the level starts at 1.
        if (parameters == null)
        {
            reloadDataByConfig();
        }
        else
        {
            reloadDataByData(parameters);
        }
        updateValue();
    }

    private void reloadDataByData(Dictionary<string, object> parameters)
    {
        level = DictionaryConvert.intValue(parameters, "level");
    }

    private void reloadDataByConfig()
    {
        level = 1;
    }

    private void updateValue()
    {
        updateProperty();
    }

    private void updateProperty()
    {
    }

    public void updateLevel()
    {
        level += 1;
        // 超过配置的等级后循环
        if (level > config.Length)
        {
            level = 1;
        }
    }

    public Dictionary<string, object> toCacheData()
    {
        cacheData["level"] = level;
        return cacheData;
    }
}
