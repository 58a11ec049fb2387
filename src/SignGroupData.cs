/*
 * Runs the daily sign-in cycle over a list of SignData. start opens the first day not yet claimed,
 * restarts the whole cycle once every day is claimed, and sets targetTime just past the next local
 * midnight, in NTP seconds. updateByNtpTime calls start again once targetTime passes and otherwise
 * refreshes remainTime; both paths raise the update event. updateValue rebuilds the id map, sorts
 * days by id and stores each day's cache data under list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 签到数据类
/// </summary>
public class  SignGroupData : UnitSimpleData<SignGroupConfig>
{
    /// <summary>
    /// 当前剩余时间
    /// </summary>
    public int remainTime { get; private set; }
    /// <summary>
    /// 下一次开始时间
    /// </summary>
    public int targetTime { get; private set; }
    /// <summary>
    /// 签到列表
    /// </summary>
    public ExtendList<SignData> signDataArray { get; private set; }
    /// <summary>
    /// 签到字典
    /// </summary>
    public Dictionary<int, SignData> signDatas { get; private set; }

    public SignData canClaimData
    {
        get
        {
            // Returns the first Complete day in list order, or null if no day waits to be claimed;
            // canClaim below checks the same condition.
            foreach (var l in signDataArray.ToArray)
            {
                if (l.status ==SignStatus.Complete)
                {
                    return l;
                }
            }
            return null;
        }
    }
    public bool canClaim
    {
        get
        {
            foreach (var l in signDataArray.ToArray)
            {
                if(l.status == SignStatus.Complete)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public event OnSignGroupStart onSignGroupStartEvent;
    public event OnSignGroupUpdate onSignGroupUpdateEvent;

    public override void initialize()
    {
        base.initialize();
        signDatas = new Dictionary<int, SignData>();
        signDataArray = new ExtendList<SignData>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        foreach (var k in config.signs)
        {
            var l = new SignData();
            l.reloadByConfig(k.Value);
            signDataArray.Add(l);
        }
        targetTime = 0;
        // A fresh config load opens the first day right away instead of waiting for targetTime.
        start();
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        var datas = DictionaryConvert.listValue(parameters, "list");
        foreach (var data in datas)
        {
            var parameter = ObjectConvert.toDictionary(data);
            SignConfig signConfig;
            // A saved id that config.signs no longer lists is dropped.
            if (!config.signs.TryGetValue(DictionaryConvert.intValue(parameter, "id"), out signConfig)) continue;
            var l = new SignData();
            l.reloadByData(parameter, signConfig);
            signDataArray.Add(l);
        }
        // No start is run here: a saved targetTime that has passed is handled by the next
        // updateByNtpTime call.
        targetTime = DictionaryConvert.intValue(parameters, "targetTime");
    }

    protected override void updateValue()
    {
        base.updateValue();
        remainTime = 0;

        // Entries are only added or overwritten, so an id that leaves the array keeps its old map
        // entry.
        foreach (var data in this.signDataArray)
        {
            this.signDatas[data.id] = data;
        }

        this.signDataArray.Sort((x, y) => x.id.CompareTo(y.id));


        List<object> _list = new List<object>();
        foreach (var l in signDataArray)
        {
            _list.Add(l.toCacheData());
        }
        this.cacheData["list"] = _list;
    }

    /// <summary>
    /// 开始任务
    /// </summary>
    /// <returns></returns>
    public void start()
    {
        // Stops at the first day that start reports as Complete. If one day is already Complete
        // but unclaimed, no new day is opened.
        foreach (var l in signDataArray.ToArray)
        {
            if (l.start())
            {
                break;
            }
        }
        checkRestart();

        double ntpTime = NTPManger.Instance.doubleTime;
        // NTP seconds are turned to local time, and startDay is that local date's midnight.
        DateTime dataTime = DTC.UnixDateTime.AddSeconds(ntpTime);
        DateTime toDayTime = TimeZoneInfo.ConvertTime(dataTime, TimeZoneInfo.Local);
        DateTime startDay = new DateTime(toDayTime.Year, toDayTime.Month, toDayTime.Day);
        DateTime nextDay = startDay.AddSeconds(TimeConfig.SECONDS_OF_DAY);
        // This is the seconds to the next local midnight plus 2, so at 23:00:00 local time it
        // gives 3600 + 2 = 3602.
        remainTime = (int)(nextDay - toDayTime).TotalSeconds + 2;

        this.targetTime = (int)ntpTime + this.remainTime;

        if (onSignGroupStartEvent != null)
        {
            onSignGroupStartEvent();
        }
        if (onSignGroupUpdateEvent != null)
        {
            onSignGroupUpdateEvent();
        }
        UnityEngine.Debug.Log("task.start.remainTime:" + remainTime + ", targetTime:" + targetTime);
    }

    /// <summary>
    /// 时间更新
    /// </summary>
    /// <returns></returns>
    public bool updateByNtpTime(int ntpTime)
    {
        bool isStart = false;
        // Equal counts as reached, so a call exactly at targetTime starts the next day.
        if (targetTime <= ntpTime)
        {
            start();
            isStart = true;
        }
        else
        {
            remainTime = targetTime - ntpTime;
            if (onSignGroupUpdateEvent != null)
            {
                onSignGroupUpdateEvent();
            }
        }
        return isStart;
    }

    override public Dictionary<string, object> toCacheData()
    {
        this.cacheData["targetTime"] = targetTime;
        foreach (var l in signDataArray)
        {
            // Refreshes each day's own id and status in its cache data; the array stored under
            // list is built in updateValue.
            l.toCacheData();
        }
        return base.toCacheData();
    }

    void checkRestart()
    {
        // Returns as soon as any day is not claimed, so the cycle restarts only when every day is
        // Claim.
        foreach (var l in signDataArray.ToArray)
        {
            if(l.status != SignStatus.Claim)
                return;
        }

        foreach (var l in signDataArray.ToArray)
        {
            l.restart();
        }

        // After the reset the first day in list order is opened, as start's own loop would do.
        foreach (var l in signDataArray.ToArray)
        {
            if (l.start())
            {
                break;
            }
        }
    }

}
