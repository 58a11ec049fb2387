/*
 * Holds states for how humans appear and move, and HumanData, which keeps three upgrade levels and
 * derives each value and its next cost from config curves. Levels are read from saved data with a
 * default of 1, or reset to 1 when built from config alone. The upgrade methods clamp the new
 * level to the config max and then call updateValue, so value and cost change together.
 * toCacheData adds only the three levels, never the derived values, which are always computed
 * again from config.
 */
using System.Collections.Generic;
using UnityEngine;

public enum HumanAppearRuleStatus {
    None = 0,
    Prepare,
    PrepareStay,
    Stay
}

public enum HumanLocusDataType {
    None = 0,
    Postion,
    Radian
}

public enum HumanLocusStatus {
    None = 0,
    Prepare,
    Move,
    MoveOver,
    Stay,
    PrepareOver,
    Over
}

public delegate void OnUpgradeHumanSpeed();
public delegate void OnUpgradeHumanAppearLevel();

/// <summary>
/// 人口成长数据 of the current area: the levels of output, speed and extra count. Each value and
/// the gold cost of its next level follow the config curves, base * baseExtra * extra^(level - 1):
/// output base 1 and extra 1.1 gives 1.21 at level 3.
/// </summary>
public class HumanData : UnitSimpleData<HumanConfig>
{
    public int outputLevel { get; private set; }
    public int speedLevel { get; private set; }
    public int extraCountLevel { get; private set; }

    // 每个人口的收入
    public double output { get; private set; }
    public double outputCost { get; private set; }

    // 房子产人的间隔(秒), smaller is faster
    public float speed { get; private set; }
    public double speedCost { get; private set; }

    // 额外产人的概率 0...1
    public double extraCount { get; private set; }
    public double extraCountCost { get; private set; }

    /// <summary>
    /// Uses &gt;=, so a level above the max, such as one read from saved data, still counts as
    /// maxed.
    /// </summary>
    public bool isOutputMaxLevel { get { return outputLevel >= config.outputMaxLevel; } }
    public bool isSpeedMaxLevel { get { return speedLevel >= config.speedMaxLevel; } }
    public bool isExtraCountMaxLevel { get { return extraCountLevel >= config.extraCountMaxLevel; } }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        // A missing key gives level 1, the same start that reloadDataByConfig sets.
        outputLevel = DictionaryConvert.intValue(parameters, "outputLevel", 1);
        speedLevel = DictionaryConvert.intValue(parameters, "speedLevel", 1);
        extraCountLevel = DictionaryConvert.intValue(parameters, "extraCountLevel", 1);
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        outputLevel = 1;
        speedLevel = 1;
        extraCountLevel = 1;
    }

    protected override void updateValue()
    {
        base.updateValue();
        output = getValue(config.output, outputLevel);
        outputCost = getValue(config.outputCost, outputLevel);
        // Only speed is narrowed to float; the curve itself is computed in double.
        speed = (float)getValue(config.speed, speedLevel);
        speedCost = getValue(config.speedCost, speedLevel);
        extraCount = getValue(config.extraCount, extraCountLevel);
        extraCountCost = getValue(config.extraCountCost, extraCountLevel);
    }

    /// <summary>
    /// With baseValue 2, baseExtra 1.5 and extraValue 1.2, level 2 gives 2 * 1.5 * 1.2 = 3.6; at
    /// level 1 the power is 1, so the result is just baseValue * baseExtra.
    /// </summary>
    private static double getValue(HumanBaseConfig config, int level)
    {
        return config.baseValue * config.baseExtra * Mathd.Pow(config.extraValue, level - 1);
    }

    /// <summary>
    /// Raises the level by level steps (a free upgrade grants several), stopping at the max
    /// level.
    /// </summary>
    public void upgradeOutput(int level)
    {
        // Only the top is clamped: from level 3 with a step of 5 and a max of 6, the new level is
        // 6, not 8.
        outputLevel = Mathf.Min(outputLevel + level, config.outputMaxLevel);
        updateValue();
    }

    public void upgradeSpeed(int level)
    {
        speedLevel = Mathf.Min(speedLevel + level, config.speedMaxLevel);
        updateValue();
    }

    public void upgradeExtraCount(int level)
    {
        extraCountLevel = Mathf.Min(extraCountLevel + level, config.extraCountMaxLevel);
        updateValue();
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["outputLevel"] = outputLevel;
        cacheData["speedLevel"] = speedLevel;
        cacheData["extraCountLevel"] = extraCountLevel;
        return base.toCacheData();
    }
}
