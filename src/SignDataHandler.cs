using UnityEngine;

/// <summary>
/// The daily sign-in (sign.json, table "sign").
/// </summary>
public sealed class SignDataHandler : DataHandler<SignDataHandler>
{
    private SignGroupConfig _signGroupConfig;

    public SignGroupData signGroup { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "sign.json";
        _tableName = "sign";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _signGroupConfig = new SignGroupConfig(_config);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // Without a save the first day starts at once.
        signGroup = new SignGroupData();
        signGroup.reloadData(_userData.dictionaryValue("sign"), _signGroupConfig);
        _userData["sign"] = signGroup.toCacheData();
    }

    public override void SaveCacheData()
    {
        signGroup.toCacheData();
        base.SaveCacheData();
    }
}
