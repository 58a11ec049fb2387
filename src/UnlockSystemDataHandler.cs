using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A system that opens at a user level or after a number of completed trials.
/// </summary>
public class UnlockSystemData
{
    public string key { get; private set; }
    public int level { get; private set; }
    public int trialCount { get; private set; }
    public bool IsUnlocked { get; set; }

    public UnlockSystemData(Dictionary<string, object> config)
    {
        key = config.stringValue("key");
        level = config.intValue("level", int.MaxValue);
        trialCount = config.intValue("trialCount", int.MaxValue);
    }
}

/// <summary>
/// The systems of unlockSystem.json and which ones the player has opened (table
/// "unlockSystem"). Opening one posts "UnlockSystem" with its key as source.
/// </summary>
public sealed class UnlockSystemDataHandler : DataHandler<UnlockSystemDataHandler>
{
    private Dictionary<string, UnlockSystemData> _systems;

    /// <summary>
    /// Whether progress in the current area opens systems.
    /// </summary>
    public bool updateUnlockSystem { get; set; } = true;

    protected override void OnInit()
    {
        _configRelativeURL = "unlockSystem.json";
        _tableName = "unlockSystem";
        _systems = new Dictionary<string, UnlockSystemData>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _systems.Clear();
        foreach (object obj in _config.listValue("unlockSystem"))
        {
            UnlockSystemData data = new UnlockSystemData(obj.toDictionary());
            _systems[data.key] = data;
        }
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        foreach (UnlockSystemData data in _systems.Values)
        {
            data.IsUnlocked = _userData.boolValue(data.key);
        }
    }

    public override void SaveCacheData()
    {
        foreach (UnlockSystemData data in _systems.Values)
        {
            _userData[data.key] = data.IsUnlocked;
        }
        base.SaveCacheData();
    }

    /// <summary>
    /// An unknown system counts as locked.
    /// </summary>
    public bool isSystemUnlocked(string system, object scene = null, bool force = false)
    {
        return _systems.TryGetValue(system, out UnlockSystemData data) && data.IsUnlocked;
    }

    public void checkUnlockSystemByLevel(int level)
    {
        checkUnlockSystem(data => level >= data.level);
    }

    public void checkUnlockSystemByTrialCount(int completedTrials)
    {
        checkUnlockSystem(data => completedTrials >= data.trialCount);
    }

    private void checkUnlockSystem(System.Predicate<UnlockSystemData> reached)
    {
        if (!updateUnlockSystem)
        {
            return;
        }
        foreach (UnlockSystemData data in new List<UnlockSystemData>(_systems.Values))
        {
            if (data.IsUnlocked || !reached(data))
            {
                continue;
            }
            data.IsUnlocked = true;
            GameLib.NotificationCenter.NotificationCenter.Default.Post("UnlockSystem", data.key, data);
        }
    }
}
