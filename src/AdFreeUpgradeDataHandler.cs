/*
 * Builds two in-memory collections of ad-free upgrade entries from the config plus saved user
 * data, then writes them back into user data so that later saves contain them. If the user data
 * holds an "otherList", each entry is restored from it. Otherwise one entry is created for each
 * key of the config "list" section. The "moreOther" entries follow the same pattern, drawing on
 * the config id list or on saved data, and are keyed by id. Both collections are cleared on every
 * user-data load and in CleanCacheData.
 */
using System.Collections.Generic;

public class AdFreeUpgradeDataHandler : DataHandler<AdFreeUpgradeDataHandler>
{
    /// <summary>
    /// The Human ids and the Disaster ids reuse the values 2 and 3, so a bare id does not show
    /// which group it belongs to.
    /// </summary>
    public const int HumanId = 0;
    public const int HumanSpeedId = 1;
    public const int HumanOutputId = 2;
    public const int HumanExtraCountId = 3;

    public const int DisasterSkillId = 2;
    public const int DisasterSpeedId = 3;
    public const int DisasterOutputId = 4;

    /// <summary>
    /// The entry order follows the saved "otherList", or the enumeration order of the config "list"
    /// dictionary when nothing is saved.
    /// </summary>
    private List<AdFreeUpgradeData> _list = new List<AdFreeUpgradeData>();

    public List<AdFreeUpgradeData> list { get { return _list; } }

    /// <summary>
    /// Keyed by each entry's id, so a later entry with the same id replaces an earlier one.
    /// </summary>
    public Dictionary<int, AdFreeUpgradeOtherData> _moreOtherList = new Dictionary<int, AdFreeUpgradeOtherData>();

    public Dictionary<int, AdFreeUpgradeOtherData> moreOtherList { get { return this._moreOtherList; } }

    protected override void OnInit()
    {
        this._configRelativeURL = "adFreeUpgrade.json";
        this._tableName = "adFreeUpgrade";
        this.hasTableExtraPrefix = true;
        this.needClearDataByRebirth = true;
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // Clearing first means a repeated load rebuilds the collections instead of appending
        // duplicate entries.
        this._list.Clear();
        this._moreOtherList.Clear();

        var gameConfig = DictionaryConvert.dictionaryValue(this._config, "config", null);
        var subList = DictionaryConvert.dictionaryValue(gameConfig, "list", null);
        // Whether a saved "otherList" exists decides the source of the entries: saved state when
        // it exists, config defaults when it does not.
        var otherList = DictionaryConvert.listValue(this._userData, "otherList", null);
        if (otherList != null)
        {
            foreach (var i in otherList)
            {
                var d = ObjectConvert.toDictionary(i, null);
                // The id is read as a string because it indexes the config "list" dictionary
                // directly. An id with no config entry keeps a required count of 0.
                var id = DictionaryConvert.stringValue(d, "id", null);
                int count = 0;
                var e = DictionaryConvert.dictionaryValue(subList, id, null);
                if (e != null)
                {
                    count = DictionaryConvert.intValue(e, "count", 0);
                }
                AdFreeUpgradeData data = new AdFreeUpgradeData();
                data.reloadDataByData(d);
                // The required count always comes from the current config and replaces whatever
                // reloadDataByData set, so config changes reach existing saves.
                data.needUpgradeCount = count;
                this._list.Add(data);
            }
        }
        else
        {
            foreach (var kv in subList)
            {
                var id = ObjectConvert.toInt(kv.Key, 0);
                var count = DictionaryConvert.intValue(ObjectConvert.toDictionary(kv.Value, null), "count", 0);
                AdFreeUpgradeData data = new AdFreeUpgradeData();
                data.reloadDataByConfig(id);
                data.needUpgradeCount = count;
                this._list.Add(data);
            }
        }

        // The freshly built entries replace "otherList" in user data, so a first load with no save
        // still produces a saved list.
        List<object> userList = new List<object>();
        foreach (var v in this._list)
        {
            userList.Add(v.toDictionary());
        }
        this._userData["otherList"] = userList;

        var moreOtherConfig = DictionaryConvert.dictionaryValue(gameConfig, "moreOther", null);
        var moreOtherIds = DictionaryConvert.listValue(moreOtherConfig, "list", null);
        var moreOtherData = DictionaryConvert.dictionaryValue(this._userData, "moreOther", null);
        // With no saved "moreOther" section, one entry is created for each id in the config
        // "moreOther.list".
        if (moreOtherData == null)
        {
            foreach (var i in moreOtherIds)
            {
                var id = ObjectConvert.toInt(i, 0);
                AdFreeUpgradeOtherData data = new AdFreeUpgradeOtherData();
                data.reloadDataByConfig(id, moreOtherConfig);
                this._moreOtherList[id] = data;
            }
        }
        else
        {
            foreach (var kv in moreOtherData)
            {
                AdFreeUpgradeOtherData data = new AdFreeUpgradeOtherData();
                data.reloadDataByData(ObjectConvert.toDictionary(kv.Value, null), moreOtherConfig);
                // Saved entries are keyed by the id the entry read, not by the saved dictionary
                // key.
                this._moreOtherList[data.id] = data;
            }
        }
        Dictionary<int, object> moreOtherDataDict = new Dictionary<int, object>();
        foreach (var kv in this._moreOtherList)
        {
            moreOtherDataDict[kv.Key] = kv.Value.toDictionary();
        }
        // The stored value is a Dictionary with int keys, so the saved "moreOther" map uses the
        // entry ids as keys.
        this._userData["moreOther"] = moreOtherDataDict;

    }

    /// <summary>
    /// The results of toDictionary are discarded. These calls matter only for whatever toDictionary
    /// does to each entry before base.SaveCacheData persists the user data.
    /// </summary>
    public override void SaveCacheData()
    {
        // 保存临时数据
        foreach (var v in this._list)
        {
            v.toDictionary();
        }

        foreach (var v in this._moreOtherList)
        {
            v.Value.toDictionary();
        }

        base.SaveCacheData();
    }

    /// <summary>
    /// Only the in-memory collections are cleared; the "otherList" and "moreOther" values already
    /// placed in the user data stay untouched.
    /// </summary>
    public override void CleanCacheData()
    {
        this._list.Clear();
        this._moreOtherList.Clear();
    }
}
