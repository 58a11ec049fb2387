using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A config table plus the player's saved table _tableName, kept as JSON in PlayerPrefs. With
/// hasTableExtraPrefix each area keeps its own table ("&lt;area&gt;_&lt;table&gt;"), and with
/// needClearDataByRebirth that table is wiped when the area is reborn. The config must be loaded
/// before the user data, which the subclasses build from it.
/// </summary>
public class DataHandler<T> : ConfigHandler<T>, IDataHandler where T : DataHandler<T>, new()
{
    protected string _tableName;
    protected Dictionary<string, object> _userData = new Dictionary<string, object>();
    protected bool hasTableExtraPrefix;
    protected bool needClearDataByRebirth;

    protected string tableKey
    {
        get { return hasTableExtraPrefix ? extraPrefix + "_" + _tableName : _tableName; }
    }

    public void LoadUserData()
    {
        string json = PlayerPrefs.GetString(tableKey, null);
        _userData = string.IsNullOrEmpty(json) ? new Dictionary<string, object>() : JsonParse.DeserializeObject(json).toDictionary(new Dictionary<string, object>());
        OnLoadUserData();
    }

    /// <summary>
    /// Cached objects are dropped before the saved table is read again.
    /// </summary>
    public void ReloadUserData()
    {
        CleanCacheData();
        LoadUserData();
    }

    protected virtual void OnLoadUserData()
    {
    }

    public virtual void CleanCacheData()
    {
    }

    /// <summary>
    /// Subclasses write their objects into _userData first, then call this to persist it.
    /// </summary>
    public virtual void SaveCacheData()
    {
        SaveUserData();
    }

    public virtual void DropDB()
    {
        _userData = new Dictionary<string, object>();
        PlayerPrefs.DeleteKey(tableKey);
    }

    /// <summary>
    /// After an area switch: a per-area table is read again from the new area's save.
    /// </summary>
    public void ReloadUserDataByPrefix()
    {
        if (hasTableExtraPrefix)
        {
            ReloadUserData();
        }
    }

    /// <summary>
    /// After an area switch: a per-area config is read again from the new area's folder.
    /// </summary>
    public void ReloadConfigByPrefix()
    {
        if (hasConfigExtraPrefix)
        {
            LoadConfig();
        }
    }

    /// <summary>
    /// On rebirth: the current area's table of a handler cleared by rebirth is deleted, and its
    /// objects start again from the config.
    /// </summary>
    public void ClearGameDataByPrefix()
    {
        if (needClearDataByRebirth)
        {
            DropDB();
            ReloadUserData();
        }
    }

    protected void SaveUserData()
    {
        PlayerPrefs.SetString(tableKey, JsonParse.SerializeObject(_userData));
    }

    public object GetUserData(string key)
    {
        return _userData.objectValue(key, null);
    }

    public void SetUserData(string key, object value, bool save)
    {
        _userData[key] = value;
        if (save)
        {
            SaveUserData();
        }
    }
}
