using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game shows of an object (a resource, a disaster, an area): Title, Desc and Tips are
/// localisation keys, ShowUrl its icon.
/// </summary>
public class ObjectConfig
{
    public string Key { get; private set; }
    public string Type { get; private set; }
    public int Id { get; private set; }
    public string Title { get; private set; }
    public string Desc { get; private set; }
    public string Tips { get; private set; }
    public string ShowUrl { get; private set; }

    public ObjectConfig(Dictionary<string, object> config)
    {
        Key = config.stringValue("Key");
        Type = config.stringValue("Type");
        Id = config.intValue("Id");
        Title = config.stringValue("Title");
        Desc = config.stringValue("Desc");
        Tips = config.stringValue("Tips");
        ShowUrl = config.stringValue("ShowUrl");
    }
}

/// <summary>
/// The object table (object.json), looked up by key ("resourceGold", "disaster3") or by type and
/// id. The by-type index is built on first use and dropped by CleanDataByType.
/// </summary>
public sealed class ObjectDataHandler : ConfigHandler<ObjectDataHandler>
{
    private Dictionary<string, ObjectConfig> _objectConfigs;
    private Dictionary<string, Dictionary<int, ObjectConfig>> _typeConfigs;

    protected override void OnInit()
    {
        _configRelativeURL = "object.json";
        _objectConfigs = new Dictionary<string, ObjectConfig>();
        _typeConfigs = new Dictionary<string, Dictionary<int, ObjectConfig>>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _objectConfigs.Clear();
        _typeConfigs.Clear();
        foreach (object obj in _config.listValue("objects"))
        {
            ObjectConfig objectConfig = new ObjectConfig(obj.toDictionary());
            _objectConfigs[objectConfig.Key] = objectConfig;
        }
    }

    public ObjectConfig GetObjectConfig(string key)
    {
        return _objectConfigs.objectValue(key, null);
    }

    public ObjectConfig GetObjectConfig(string type, int id)
    {
        if (!_typeConfigs.TryGetValue(type, out Dictionary<int, ObjectConfig> configs))
        {
            configs = new Dictionary<int, ObjectConfig>();
            foreach (ObjectConfig objectConfig in _objectConfigs.Values)
            {
                if (objectConfig.Type == type)
                {
                    configs[objectConfig.Id] = objectConfig;
                }
            }
            _typeConfigs[type] = configs;
        }
        return configs.objectValue(id, null);
    }

    public void CleanDataByType(string type)
    {
        _typeConfigs.Remove(type);
    }
}
