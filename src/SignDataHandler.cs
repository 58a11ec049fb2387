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
        SingletonData<TimerManager>.Instance.Add(1f, 0, updateByNtpTime);
        _userData["sign"] = signGroup.toCacheData();
    }

    public override void SaveCacheData()
    {
        signGroup.toCacheData();
        base.SaveCacheData();
    }

    /// <summary>
    /// The new day (midnight) is checked every second; when it comes the days move on and are saved.
    /// </summary>
    private void updateByNtpTime(object param)
    {
        if (signGroup.updateByNtpTime(NTPManger.Instance.time))
        {
            SaveCacheData();
        }
    }
}
