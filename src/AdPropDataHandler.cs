/// <summary>
/// 广告道具的数据(统一所有广告道具数据处理)
/// </summary>
public class AdPropDataHandler : DataHandler<AdPropDataHandler>
{
    /// <summary>
    /// Rebuilt from the "config" section on each config load, replacing any earlier gather.
    /// </summary>
    private AdPropConfigGather _adPropConfigGather;
    public AdPropConfigGather adPropConfig { get { return _adPropConfigGather; } }

    /// <summary>
    /// Each expiry time pairs with the multiplier below it. Both are restored from user data and
    /// written back in SaveCacheData.
    /// </summary>
    public double goldMultipleExpiredTime;
    public float goldMultiple;

    public double speedupMultipleExpiredTime;
    public float speedupMultiple;

    /// <summary>
    /// Unlike gold and speedup, these two effects store only an expiry time with no multiplier.
    /// </summary>
    public double humanExplosionExpiredTime;

    public double spaceSkillExpiredTime;

    protected override void OnInit()
    {
        this._configRelativeURL = "adProp.json";
        this._tableName = "adProp";
        this.hasTableExtraPrefix = true;
        this.needClearDataByRebirth = true;
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        this._adPropConfigGather = new AdPropConfigGather();
        this._adPropConfigGather.reloadConfig(DictionaryConvert.dictionaryValue(this._config, "config", null));
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        this.goldMultipleExpiredTime = DictionaryConvert.doubleValue(this._userData, "goldMultipleExpiredTime", 0);

        var gm = DictionaryConvert.floatValue(this._userData, "goldMultiple", 0);
        // A stored or missing value of 0 becomes 1, so a fresh save starts with a neutral
        // multiplier rather than zeroing gold. For example, a stored 0 gives 1 and a stored 2.5
        // stays 2.5.
        this.goldMultiple = FloatConvert.isAbsZero(gm) ? 1 : gm;

        this.speedupMultipleExpiredTime = DictionaryConvert.doubleValue(this._userData, "speedupMultipleExpiredTime", 0);

        var spm = DictionaryConvert.floatValue(this._userData, "speedupMultiple", 0);
        // The same zero-to-1 rule as goldMultiple applies.
        this.speedupMultiple = FloatConvert.isAbsZero(spm) ? 1 : spm;

        this.humanExplosionExpiredTime = DictionaryConvert.doubleValue(this._userData, "humanExplosionExpiredTime", 0);

        this.spaceSkillExpiredTime = DictionaryConvert.doubleValue(this._userData, "spaceSkillExpiredTime", 0);
    }

    /// <summary>
    /// Resets to the same values a fresh load would produce: expiry 0 and multipliers 1. The user
    /// data dictionary itself is not touched.
    /// </summary>
    public override void CleanCacheData()
    {
        this.goldMultipleExpiredTime = 0;
        this.goldMultiple = 1;

        this.speedupMultipleExpiredTime = 0;
        this.speedupMultiple = 1;

        this.humanExplosionExpiredTime = 0;

        this.spaceSkillExpiredTime = 0;
    }

    public override void SaveCacheData()
    {
        // The fields must be copied into the user data before base.SaveCacheData runs, or the
        // saved values would lag behind the in-memory state.
        this._userData["goldMultipleExpiredTime"] = this.goldMultipleExpiredTime;
        this._userData["goldMultiple"] = this.goldMultiple;
        this._userData["speedupMultipleExpiredTime"] = this.speedupMultipleExpiredTime;
        this._userData["speedupMultiple"] = this.speedupMultiple;
        this._userData["humanExplosionExpiredTime"] = this.humanExplosionExpiredTime;
        this._userData["spaceSkillExpiredTime"] = this.spaceSkillExpiredTime;

        base.SaveCacheData();
    }
}
