//周挑战数据

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// statCount moves Uncomplete to Complete and claimReward moves Complete to Claim.
/// </summary>
public class TrialStatus
{
    public const int Uncomplete = 0; //进行中(未完成)
    public const int Complete = 1; //完成(未领取)(可领取)
    public const int Claim = 2; //已领取
}

public class TrialData : UnitSimpleData<TrialConfig>
{
    public int id;
    public int status;
    public double targetCount;
    public double currentCount;
    /// <summary>
    /// The baseline is taken when the trial starts; actualCurrentCount and actualTargetCount
    /// measure progress from it.
    /// </summary>
    public double originCount;
    public int disasterId;

    public bool isReplaceType
    {
        get
        {
            return checkReplaceType(config.type);
        }
    }

    /// <summary>
    /// These two types report absolute values, so statCount assigns the count instead of adding it,
    /// and the progress text shows raw numbers.
    /// </summary>
    public bool checkReplaceType(int t)
    {
        return t == TrialType.UserLevel || t == TrialType.UnlockHouse;
    }

    public double actualCurrentCount
    {
        get
        {
            return currentCount - originCount;
        }
    }

    public double actualTargetCount
    {
        get
        {
            return targetCount - originCount;
        }
    }

    public double process
    {
        get
        {
            // Example: origin 100, current 150 and target 300 give 50 / 200, so 25; the result is
            // clamped to 0..100.
            return 100 * Mathf.Clamp01((float)(actualCurrentCount / actualTargetCount));
        }
    }

    public string processString
    {
        get
        {
            if (isReplaceType)
            {
                return $"{currentCount}/{targetCount}";
            }
            return $"{actualCurrentCount.toMPString()}/{actualTargetCount.toMPString()}";
        }
    }

    public string maxProcessString
    {
        get
        {
            if (isReplaceType)
            {
                // Text for a finished trial, with the target on both sides.
                return $"{targetCount}/{targetCount}";
            }
            return $"{actualTargetCount.toMPString()}/{actualTargetCount.toMPString()}";
        }
    }

    override protected void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = DictionaryConvert.intValue(parameters, "id");
        status = DictionaryConvert.intValue(parameters, "status");
        targetCount = DictionaryConvert.doubleValue(parameters, "targetCount");
        currentCount = DictionaryConvert.doubleValue(parameters, "currentCount");
        originCount = DictionaryConvert.doubleValue(parameters, "originCount");
        disasterId = DictionaryConvert.intValue(parameters, "disasterId");
    }

    override protected void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        status = TrialStatus.Uncomplete;
        // These are the config defaults; startCount may replace the target and baseline for some
        // types.
        targetCount = config.count;
        currentCount = 0;
        originCount = 0;
        disasterId = config.disasterId;
    }

    /// <summary>
    /// Sets the baseline and target by type, and returns false only for an UnlockHouse trial whose
    /// target is already met at start.
    /// </summary>
    public bool startCount(TrialGroupData groupData)
    {
        if(config.type == TrialType.KillHuman || config.type == TrialType.DisasterKillHuman)
        {
            // A negative count selects a list in the group's killHuman config; a key missing there
            // throws KeyNotFoundException.
            if(config.count < 0)
            {
                int userLevel = groupData.listener.trialUserLevel();
                int index = 0;
                // TryGetValue leaves index at 0 for a key not yet used, and the modulo wraps it
                // through the list, which must not be empty.
                groupData.killHumanCountIndex.TryGetValue(config.count, out index);
                List<int> list = groupData.config.killHuman.count[config.count];
                int targetTemp = list[index % list.Count];
                // An entry marked not found gives level squared times countRate over 3: level 5
                // with rate 60 gives 25 × 60 / 3 = 500. Otherwise it is level times entry over 3
                // with integer division: 7 × 500 / 3 = 1166.
                if (targetTemp.isNotFound())
                {
                    targetTemp = userLevel * userLevel * groupData.config.killHuman.countRate / 3;
                }
                else
                {
                    targetTemp = userLevel * targetTemp / 3;
                }
                // Rounded up to a whole hundred, so 1166 becomes 1200.
                targetCount = Mathf.CeilToInt(targetTemp / 100f) * 100;

                // The index is stored per key, so the next kill trial with the same key takes the
                // next entry.
                groupData.killHumanCountIndex[config.count] = index + 1;
            }
        }
        else if(config.type == TrialType.UserLevel)
        {
            int userLevel = groupData.listener.trialUserLevel();
            //目标是10的倍数, 当前等级却低于10级, 则需要手动设置目标数量
            int count = config.count;
            // The target is the next multiple of count strictly above the level: count 10 gives 30
            // at level 20, and ceil(2.3) × 10 = 30 at level 23. count must not be 0.
            if (userLevel % count == 0)
            {
                targetCount = (userLevel/count + 1) * count;
            }
            else
            {
                targetCount = Mathf.CeilToInt(userLevel*1.0f / count) * count;
            }

            originCount = userLevel;
            currentCount = originCount;
        }
        else if (config.type == TrialType.Gold)
        {
            originCount = groupData.listener.trialTotalGold();
            currentCount = originCount;

            double targetTemp = groupData.listener.trialUnitGold() * config.count;
            // Unit gold times count is rounded up to a hundred and added to the baseline: 37.5 ×
            // 10 = 375 becomes 400.
            targetTemp = Mathd.Ceil(targetTemp / 100) * 100;

            targetCount = originCount + targetTemp;
        }
        else if (config.type == TrialType.UnlockHouse)
        {
            originCount = groupData.listener.trialUnlockHouseCount();
            currentCount = originCount;

            // The target stays config.count and is compared against the houses already unlocked.
            if (currentCount >= targetCount)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Picks the disaster a trial refers to, and returns false only for UpgradeDisaster when no
    /// disaster can trigger it.
    /// </summary>
    public bool startDisaster(TrialGroupData groupData)
    {
        if (config.type == TrialType.UseDisasterSkill || config.type == TrialType.DisasterKillHuman)
        {
            List<DisasterData> dataArray = groupData.listener.trialDisasters();
            List<DisasterData> dataOriginArray = groupData.listener.trialOriginDisasters();
            if (config.disasterId.isNotFound())
            {
                // When the list from trialDisasters is empty, it is refilled from the original
                // list, and the chosen entry is then removed from it.
                if(dataArray.Count == 0)
                {
                    dataArray.AddRange(dataOriginArray);
                }
                int index = dataArray.Count.toCCRandomIndex();
                disasterId = dataArray[index].id;
                dataArray.RemoveAt(index);
            }
            else
            {
                disasterId = config.disasterId;
            }
        }
        else if (config.type == TrialType.UpgradeDisaster)
        {
            List<DisasterData> dataOriginArray = groupData.listener.trialOriginDisasters();
            //获取出现触发机制的灾厄
            List<DisasterData> dataArray = new List<DisasterData>();
            foreach (DisasterData dd in dataOriginArray)
            {
                // A disaster qualifies when checkTriggerTrial accepts the target as an int.
                if (dd.checkTriggerTrial((int)targetCount))
                {
                    dataArray.Add(dd);
                }
            }
            if(dataArray.Count == 0)
            {
                return false;
            }
            // 0 makes statCount accept reports from any disaster.
            disasterId = 0;
        }

        return true;
    }

    public bool statCount(int type, TrialParameters parameters)
    {
        if (config.type != type)
        {
            return false;
        }

        if (status != TrialStatus.Uncomplete)
        {
            return false;
        }

        // A disasterId of 0 accepts any report; otherwise the report must name the same disaster.
        if(disasterId != 0 && parameters.disasterId != disasterId)
        {
            return false;
        }

        // Example: a Gold trial at 500 given cnt 50 becomes 550, while a UserLevel trial given cnt
        // 12 becomes 12.
        if (checkReplaceType(type)) {
            currentCount = parameters.cnt;
        }else {
            currentCount += parameters.cnt;
        }

        // Reaching the target completes the trial on this call, and later calls return false.
        if (currentCount >= targetCount)
        {
            status = TrialStatus.Complete;
        }

        return true;
    }

    public bool claimReward()
    {
        if (status != TrialStatus.Complete)
        {
            return false;
        }

        status = TrialStatus.Claim;
        return true;
    }

    public override Dictionary<string, object> toCacheData()
    {
        // All six fields are saved, so reloadDataByData restores a started trial with its baseline
        // and chosen disaster.
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["targetCount"] = targetCount;
        cacheData["currentCount"] = currentCount;
        cacheData["originCount"] = originCount;
        cacheData["disasterId"] = disasterId;

        return base.toCacheData();
    }
}
