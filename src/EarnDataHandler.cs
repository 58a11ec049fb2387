using UnityEngine;

/// <summary>
/// The gem-bought bonuses (earn.json, table "earn"). One table for every area: the purchases of
/// each area's disasters are kept apart by their ids.
/// </summary>
public sealed class EarnDataHandler : DataHandler<EarnDataHandler>
{
    private EarnConfig _earnConfig;

    public EarnData earnData { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "earn.json";
        _tableName = "earn";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _earnConfig = new EarnConfig(_config);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        earnData = new EarnData();
        earnData.reloadData(_userData.dictionaryValue("earn"), _earnConfig);
        _userData["earn"] = earnData.toCacheData();
    }

    public override void SaveCacheData()
    {
        earnData.toCacheData();
        base.SaveCacheData();
    }
}
