/// <summary>
/// Loads the "adTapHouse" config section into an AdTapHouseConfig, then restores AdTapHouseData
/// from the saved "adTapHouse" section using that config and writes its toCacheData result back
/// into user data. Config must load before user data because reloadData receives tapHouseConfig.
/// SaveCacheData calls toCacheData and discards the result before the base save.
/// </summary>
public sealed class AdTapHouseDataHandler : DataHandler<AdTapHouseDataHandler>
{
    public AdTapHouseData tapHouseData;

    public AdTapHouseConfig tapHouseConfig;

    protected override void OnInit()
    {
        this._configRelativeURL = "adTapHouse.json";
        this._tableName = "adTapHouse";
        this.hasTableExtraPrefix = true;
        this.hasConfigExtraPrefix = false;
        this.needClearDataByRebirth = true;
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        // 加载展示表的配置
        tapHouseConfig = new AdTapHouseConfig(DictionaryConvert.dictionaryValue(_config, "adTapHouse", null));
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // 加载用户数据
        tapHouseData = new AdTapHouseData();
        tapHouseData.reloadData(DictionaryConvert.dictionaryValue(_userData, "adTapHouse", null), tapHouseConfig);

        // 生成自身持久数据
        this._userData["adTapHouse"] = tapHouseData.toCacheData();
    }

    public override void SaveCacheData()
    {
        tapHouseData.toCacheData();

        base.SaveCacheData();
    }
}
