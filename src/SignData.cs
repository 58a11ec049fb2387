/*
 * Tracks one day's sign-in status, which moves from Uncomplete to Complete (start) and then to
 * Claim (claimReward); restart sets it back to Uncomplete. The id and status are saved to and
 * restored from cache data.
 */
using System.Collections.Generic;

public class SignStatus
{
    public const int Uncomplete = 0;
    public const int Complete = 1;
    public const int Claim = 2;
}

/// <summary>
/// 每日签到数据
/// </summary>
public class SignData :  UnitSimpleData<SignConfig>
{
    public int id;
    public int status;

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        this.id = DictionaryConvert.intValue(parameters, "id");
        this.status = DictionaryConvert.intValue(parameters, "status");
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        this.id = config.id;
        this.status = SignStatus.Uncomplete;
    }

    public void restart()
    {
        this.status = SignStatus.Uncomplete;
    }

    /// <summary>
    ///  开始任务
    /// </summary>
    /// <returns></returns>
    public bool start()
    {
        if (this.status == SignStatus.Uncomplete)
        {
            this.status = SignStatus.Complete;
        }

        // Also returns true when the day is already Complete, so a caller scanning days stops at
        // an unclaimed one; only Claim returns false.
        return this.status == SignStatus.Complete;
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <returns></returns>
    public bool claimReward()
    {
        // Claiming needs Complete; a day that is Uncomplete or already claimed returns false and
        // stays unchanged.
        if (this.status != SignStatus.Complete)
            return false;

        this.status = SignStatus.Claim;
        return true;
    }
    

    override public Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        return base.toCacheData();
    }
}
