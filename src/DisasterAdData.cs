/*
 * Tracks the ad boost for one disaster. It cycles the offered ad type between speedup and skill on
 * a timer and keeps one ResourceMultipleData per type. updateValue, which the base class drives,
 * seeds the saved expiry times, creates the per-type entries and picks the first type. After that,
 * update(dt) counts toward a type switch only while every boost has expired. trigger adds boost
 * time to the current type's entry. Every getter that reads config.cons[type] needs the config to
 * be loaded first.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * @Description:  灾害data定时加速, 到一定时间触发 
 * @Date: 2024-05-30 15:46:49
 */
public class DisasterAdData : UnitSimpleData<DisasterAdConfig>
{
    public int type { get; private set; }
    
    private int _index;
    
    /// <summary>
    /// 当前时间
    /// </summary>
    private float _currentInterval;
    
    /// <summary>
    /// type, time
    /// </summary>
    public Dictionary<int, double> expiredTimes;
    
    /// <summary>
    /// cd时间
    /// </summary>
    private float _interval;

    /// <summary>
    /// 类型是否变化
    /// </summary>
    public bool typeChanged;
    
    /// <summary>
    /// 是否主动触发过
    /// </summary>
    public bool hasTrigger;

    public Dictionary<int, ResourceMultipleData> multipleDatas;
    
    /// <summary>
    /// 加速模块
    /// </summary>
    public ResourceMultipleData speedupMultipleData
    {
        get { return multipleDatas[DisasterAdType.Speedup]; }
    }
    
    public ResourceMultipleData skillMultipleData
    {
        get { return multipleDatas[DisasterAdType.Skill]; }
    }

    /// <summary>
    /// 加速模块
    /// </summary>
    public ResourceMultipleData multipleData
    {
        // Gives the entry for the current type, so it changes meaning whenever changeType runs.
        get { return multipleDatas[type]; }
    }

    public double gem
    {
        get { return config.cons[type].gem; }
    }
    
    /// <summary>
    /// 加速时间
    /// </summary>
    public float duration
    {
        // Adds earnAddTime from updateEarnAddTime to the configured time; curDuration leaves it
        // out.
        get { return config.cons[type].duration + earnAddTime; }
    }

    /// <summary>
    /// 外显加速时长
    /// </summary>
    public float curDuration
    {
        get { return config.cons[type].duration; }
    }
    
    /// <summary>
    /// 加倍加速时长
    /// </summary>
    public float gemDuration
    {
        // For example, a duration of 30 with gemRate 2 gives 60.
        get { return duration * config.cons[type].gemRate; }
    }
    
    
    /// <summary>
    /// 最大时长
    /// </summary>
    public float maxDuration
    {
        // For example, a duration of 30 with maxCount 4 gives a cap of 120.
        get { return duration * config.cons[type].maxCount; }
    }

    public int disasterId;
    
    public DisasterAdData(int disasterId)
    {
        this.disasterId = disasterId;
        expiredTimes = new Dictionary<int, double>();
        multipleDatas = new Dictionary<int, ResourceMultipleData>();
    }

    public float earnAddTime;
    
    public void updateEarnAddTime(float earnAddTime)
    {
        this.earnAddTime = earnAddTime;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        
        var expiredTimesJson = DictionaryConvert.dictionaryValue(parameters, "expiredTimes");
        if (expiredTimesJson != null)
        {
            foreach (var item in expiredTimesJson)
            {
                // The keys are saved as strings by toCacheData and turned back into type ints
                // here.
                expiredTimes[ObjectConvert.toInt(item.Key)] = ObjectConvert.toDouble(item.Value);
            }
        }
    }
    
    protected override void updateValue()
    {
        base.updateValue();

        // Zeros are seeded only when no saved times were loaded, so values read by
        // reloadDataByData are kept.
        if (expiredTimes.Count == 0)
        {
            for (int i = 0; i < DisasterAdType.Max; i++)
            {
                expiredTimes[i] = 0;
            }
        }
       

        for (int i = 0; i < DisasterAdType.Max; i++)
        {
            var multipleData = new ResourceMultipleData();
            multipleData.module = "disaster";
            multipleData.type = i;
            multipleDatas[i] = multipleData;
        }

        // Starting at _index 1 with update false makes the type 1 % 2 = 1, which is Skill, and
        // leaves typeChanged unset.
        _index = 1;
        changeType(false);

        needUpdate = true;
    }

    public void updateMultipleDatasLimitTime()
    {
        foreach (var multipleData in multipleDatas)
        {
            // The cap comes from the current type's maxDuration, but it is written to every type's
            // entry.
            multipleData.Value.remainUpperLimitTime = maxDuration;
        }
    }

    public override Dictionary<string, object> toCacheData()
    {
        var expiredTimesJson = new Dictionary<string, object>();
        foreach (var expiredTime in expiredTimes)
        {
            expiredTimesJson[expiredTime.Key.ToString()] = expiredTime.Value;
        }
        cacheData["expiredTimes"] = expiredTimesJson;
        return base.toCacheData();
    }

    /// <summary>
    /// 需要更新
    /// </summary>
    public bool needUpdate;
    
    public void update(float dt)
    {
        if (!needUpdate)
        {
            return;
        }

        // Any boost that is still running ends the whole update, so the switch countdown pauses
        // until all boosts expire.
        foreach (var multipleData in multipleDatas)
        {
            if (!multipleData.Value.isExpired)
            {
                return;
            }
        }
        
        _currentInterval += dt;
        if (_currentInterval >= _interval)
        {
            _currentInterval = 0;
            changeType();
        }
    }

    /// <summary>
    /// 切换类型
    /// </summary>
    public void changeType(bool update = true)
    {
        if (update)
        {
            _index++;
            typeChanged = true;
        }

        // The type alternates as _index grows: index 2 gives 0, index 3 gives 1, and so on.
        type = _index % DisasterAdType.Max;
        _currentInterval = 0;
        // Each type waits for its own interval, which falls back to 120 in the config.
        _interval = config.cons[type].interval;
        hasTrigger = false;
    }

    /// <summary>
    /// 触发
    /// </summary>
    public void trigger(bool byGem = false)
    {
        // A gem trigger uses the multiplied gemDuration instead of the normal duration.
        var time = byGem ? gemDuration : duration;
        
        multipleData.addRemainTime(time);
        hasTrigger = true;
        typeChanged = true;
        // The countdown restarts, so the next switch comes a full interval after the boost ends.
        _currentInterval = 0;
    }

    /// <summary>
    /// 时间
    /// </summary>
    public void updateExpiredTime(int type, double time)
    {
        expiredTimes[type] = time;
    }
}
