using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The disasters of the current area (config and table per area; the table is cleared by
/// rebirth). disasterDataArray holds the "disaster" list in config order (the menu tabs),
/// eventTaskDisasterDataArray the "eventTask" list; disasterDatas finds both by id. Each disaster
/// is saved under its id.
/// </summary>
public sealed class DisasterDataHandler : DataHandler<DisasterDataHandler>
{
    private List<DisasterConfig> _disasterConfigs;
    private List<DisasterConfig> _eventTaskConfigs;

    public DisasterData[] disasterDataArray { get; private set; }
    public DisasterData[] eventTaskDisasterDataArray { get; private set; }
    public Dictionary<int, DisasterData> disasterDatas { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "disaster.json";
        _tableName = "disaster";
        hasConfigExtraPrefix = true;
        hasTableExtraPrefix = true;
        needClearDataByRebirth = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _disasterConfigs = getConfigs("disaster");
        // An area without an event task has no "eventTask" list.
        _eventTaskConfigs = getConfigs("eventTask");
    }

    private List<DisasterConfig> getConfigs(string key)
    {
        List<DisasterConfig> configs = new List<DisasterConfig>();
        foreach (object obj in _config.listValue(key, new List<object>()))
        {
            DisasterConfig config = new DisasterConfig();
            config.initialize(obj.toDictionary());
            configs.Add(config);
        }
        return configs;
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        disasterDatas = new Dictionary<int, DisasterData>();
        disasterDataArray = reloadDatas(_disasterConfigs, false);
        eventTaskDisasterDataArray = reloadDatas(_eventTaskConfigs, true);
    }

    private DisasterData[] reloadDatas(List<DisasterConfig> configs, bool isEventTask)
    {
        DisasterData[] datas = new DisasterData[configs.Count];
        for (int i = 0; i < configs.Count; i++)
        {
            string key = configs[i].id.ToString();
            DisasterData data = new DisasterData();
            data.isEventTask = isEventTask;
            // A disaster missing from the save starts from its config.
            data.reloadData(_userData.dictionaryValue(key), configs[i]);
            _userData[key] = data.toCacheData();
            disasterDatas[data.id] = data;
            datas[i] = data;
        }
        return datas;
    }

    public override void SaveCacheData()
    {
        foreach (DisasterData data in disasterDatas.Values)
        {
            data.toCacheData();
        }
        base.SaveCacheData();
    }
}
