/*
 * Tracks one honor's progress against its HonorConfig. statCount folds each reported amount into
 * currentCount using the config's counting mode and advances level when the target is reached.
 * claimCount trails level as rewards are claimed. Level, counts and maxLevel round-trip through
 * cacheData, and updateValue catches up with configs that have gained levels.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void OnHonorAction(HonorData honorData);

public class HonorType
{
    public const int KillHuman = 1;
    public const int UpgradeHuman = 2;
    public const int CompleteTrial = 3;
    public const int DisasterCount = 4;
    public const int UnlockArea = 5;

    public static Dictionary<string, int> Types = new Dictionary<string, int>() {
        {"killHuman", KillHuman},
        {"upgradeHuman", UpgradeHuman},
        {"completeTrial", CompleteTrial},
        {"disasterCount", DisasterCount},
        {"unlockArea", UnlockArea}
    };

    // 计算cnt的方式。5: 自增的计数器；9: 只纪录最大值；10: 传入0时清零的自增计数器
    public static Dictionary<string, int> Calculates = new Dictionary<string, int>() {
        {"killHuman", 5},
        {"upgradeHuman", 5},
        {"completeTrial", 10},
        {"disasterCount", 9},
        {"unlockArea", 9}
    };
}

public class HonorData : UnitSimpleData<HonorConfig>
{  
    public int id { get; private set; }
    public int level { get; private set; }
    public double targetCount { get; private set; }
    public double currentCount { get; private set; }
    public int claimCount { get; private set; }
    public int maxLevel { get; private set; }

    // 领取了的奖励
    public double gem
    {
        get
        {
            // This is indexed by claimCount, so it is the reward for the next claim; with gem [5,
            // 10] and claimCount 3, the clamp gives 10.
            return config.reward.getGem(claimCount);
        }
    }

    public double lvUpPiece
    {
        get
        {
            return config.reward.getLvUpPiece(claimCount);
        }
    }

    // 可领
    public bool canClaim
    {
        get
        {
            return level > claimCount;
        }
    }

    // 已完成全部
    public bool isMaxLevel
    {
        get
        {
            return level >= config.maxLevel;
        }
    }

    public double process
    {
        get
        {
            // This is a percentage of the current target, clamped to the range 0 to 100; for
            // example, 30 of 50 gives 60.
            return 100f * Mathf.Clamp01((float)(currentCount / targetCount));
        }
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = DictionaryConvert.intValue(parameters, "id");
        level = DictionaryConvert.intValue(parameters, "level");
        targetCount = DictionaryConvert.doubleValue(parameters, "targetCount");
        currentCount = DictionaryConvert.doubleValue(parameters, "currentCount");
        claimCount = DictionaryConvert.intValue(parameters, "claimCount");
        maxLevel = DictionaryConvert.intValue(parameters, "maxLevel");
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        level = 0;
        targetCount = config.getCount(level);
        currentCount = 0;
        claimCount = 0;
        maxLevel = config.maxLevel;
    }

    protected override void updateValue()
    {
        base.updateValue();
        // 检查配置变化时的数据更新
        if (maxLevel < config.maxLevel)
        {
            // A saved honor whose target had clamped onto the old last count gets its proper level
            // target once the config grows.
            maxLevel = config.maxLevel;
            targetCount = config.getCount(level);
        }
    }

    public bool statCount(int type, HonorParameters parameters, ref bool succ)
    {
        if (isMaxLevel) return false;
        // An honor whose eventId is below 0 accepts any event; otherwise only a matching event id
        // counts.
        if (parameters.eventId != config.eventId && config.eventId >= 0) return false;
        if (config.calculate == 5)
        {
            currentCount += parameters.cnt;
        }
        else if (config.calculate == 9)
        {
            currentCount = Mathd.Max(currentCount, parameters.cnt);
        }
        else if (config.calculate == 10)
        {
            if (parameters.cnt == 0)
            {
                // In mode 10, amounts of 2, 3 and then 0 give counts of 2, 5 and then 0.
                currentCount = 0;
            }
            else
            {
                currentCount += parameters.cnt;
            }
        }
        // currentCount is not reset on a level-up. With targets [10, 50, 100], adding 12 in mode 5
        // reaches level 1, and the next level then needs 50 in total. One call advances at most
        // one level.
        if (currentCount >= targetCount)
        {
            // 统计升级
            if (!isMaxLevel)
            {
                level += 1;
                targetCount = config.getCount(level);
            }
            succ = true;
        }
        // True means the amount was counted, which HonorGroupData reports as a stat event; succ
        // marks a level gained.
        return true;
    }

    // 升级
    public void setNextLevel()
    {
        // This advances one level without looking at currentCount.
        if (isMaxLevel) return;
        level += 1;
        targetCount = config.getCount(level);
    }

    public bool claimReward()
    {
        // 不可领取
        if (claimCount >= level) return false;
        // 可以领取
        return true;
    }

    public void setNextClaim()
    {
        claimCount += 1;
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["level"] = level;
        cacheData["targetCount"] = targetCount;
        cacheData["currentCount"] = currentCount;
        cacheData["claimCount"] = claimCount;
        cacheData["maxLevel"] = maxLevel;
        return base.toCacheData();
    }
}
