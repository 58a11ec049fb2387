using UnityEngine;

/// <summary>
/// The trials (trial.json, table "trial" per area, as their targets are the area's level, gold,
/// disasters and houses). The group is only restored here: a trial is picked by
/// reloadTrialDataByDirty once the group has its listener.
/// </summary>
public sealed class TrialDataHandler : DataHandler<TrialDataHandler>
{
    private TrialGroupConfig _trialGroupConfig;

    public TrialGroupData trialGroup { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "trial.json";
        _tableName = "trial";
        hasTableExtraPrefix = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _trialGroupConfig = new TrialGroupConfig(_config);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        trialGroup = new TrialGroupData();
        trialGroup.reloadData(_userData.dictionaryValue("trial"), _trialGroupConfig);
        SingletonData<TimerManager>.Instance.Add(1f, 0, updateByNtpTime);
    }

    /// <summary>
    /// The group is cached only when saved: until its first trial is picked it has none to cache.
    /// </summary>
    public override void SaveCacheData()
    {
        _userData["trial"] = trialGroup.toCacheData();
        base.SaveCacheData();
    }

    /// <summary>
    /// The cooldown is counted every second; when it ends the next trial starts and is saved.
    /// </summary>
    private void updateByNtpTime(object param)
    {
        if (trialGroup.updateByNtpTime(NTPManger.Instance.time))
        {
            SaveCacheData();
        }
    }
}
