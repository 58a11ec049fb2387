using System;
using System.Collections.Generic;

/// <summary>
/// An area's rebirth. It shows once the area has reached config.AppearLevel and can be done from
/// targetLevel, which rises with every rebirth. Each rebirth adds to the output bonus and then
/// waits config.TakeEffect.Duration seconds (status 2) before the next one can be bought (status
/// 3), unless an ad or gems end the wait sooner.
/// </summary>
public class EventRebirthData : UnitSimpleData<EventRebirthConfig>
{
    private const int Waiting = 2;
    private const int Buying = (int)EduObjectHandler.EventRebirthStatus.buying;

    public int status { get; private set; }
    public int count { get; private set; }
    // The highest user level reached in the area.
    public int maxLevel { get; private set; }
    // The output factor earned by the rebirths done, 1 before the first.
    public float humanOutput { get; private set; }

    public EventRebirthTakeEffectData takeEffect { get; private set; }

    // The wait after a rebirth; its end unlocks the next one.
    public ResourceMultipleData multipleData { get; private set; }

    public event OnEventRebirthUnlockAction unlockAction;

    public bool appear
    {
        get { return maxLevel >= config.AppearLevel; }
    }

    public int targetLevel
    {
        get { return config.TargetLevel.Base + config.TargetLevel.Extra * count; }
    }

    public override void initialize()
    {
        base.initialize();
        takeEffect = new EventRebirthTakeEffectData();
        multipleData = new ResourceMultipleData();
        multipleData.module = "event";
        multipleData.onExpireOver += onExpireOver;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        status = parameters.intValue("status", Buying);
        count = parameters.intValue("count");
        maxLevel = parameters.intValue("maxLevel");
        humanOutput = parameters.floatValue("humanOutput", 1);
        multipleData.setExpireTime(parameters.doubleValue("expiredTime"));
        takeEffect.reloadByData(parameters.dictionaryValue("takeEffect"), config.TakeEffect);
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        status = Buying;
        humanOutput = 1;
        takeEffect.reloadByConfig(config.TakeEffect);
    }

    protected override void updateValue()
    {
        base.updateValue();
        // A wait that ran out while the game was closed has unlocked the rebirth.
        if (status == Waiting && multipleData.isExpired)
        {
            status = Buying;
        }
    }

    /// <summary>
    /// Gems a rebirth at this level gives.
    /// </summary>
    public double getGem(int userLevel)
    {
        return (double)config.Gem * userLevel;
    }

    /// <summary>
    /// The output factor a rebirth at this level adds.
    /// </summary>
    public float getHumanOutput(int level)
    {
        return config.HumanOutputRate * level;
    }

    public void updateLevel(int userLevel)
    {
        maxLevel = Math.Max(maxLevel, userLevel);
    }

    public void updateCount(int userLevel)
    {
        humanOutput += getHumanOutput(userLevel);
        count++;
    }

    public void setLock()
    {
        status = Waiting;
        multipleData.setRemainTime(config.TakeEffect.Duration);
    }

    /// <summary>
    /// Ends the wait, by its timer or early by an ad or gems.
    /// </summary>
    public void setUnlock()
    {
        status = Buying;
        multipleData.setExpireTime(0);
        if (unlockAction != null)
            unlockAction();
    }

    /// <summary>
    /// The windows listening for the unlock are gone with the scene.
    /// </summary>
    public void cleanUIData()
    {
        unlockAction = null;
    }

    void onExpireOver(ResourceMultipleData data)
    {
        setUnlock();
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["status"] = status;
        cacheData["count"] = count;
        cacheData["maxLevel"] = maxLevel;
        cacheData["humanOutput"] = humanOutput;
        cacheData["expiredTime"] = multipleData.isExpired ? 0 : multipleData.expireTime;
        cacheData["takeEffect"] = takeEffect.toCacheData();
        return base.toCacheData();
    }
}

/// <summary>
/// How the wait after a rebirth is skipped: by an ad while adCount is below config.AdCount, then
/// by config.Gem gems.
/// </summary>
public class EventRebirthTakeEffectData : UnitSimpleData<EventRebirthTakeEffectConfig>
{
    public int adCount;

    public bool needPlayAd
    {
        get { return adCount < config.AdCount; }
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        adCount = parameters.intValue("adCount");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["adCount"] = adCount;
        return base.toCacheData();
    }
}
