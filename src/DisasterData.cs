/*
 * Holds a disaster unit's per-key upgrade values and its ad state, and derives gameplay numbers
 * from them. Count, speed, skill, output and skillLvUp are looked up by string key in the base
 * class's config and values dictionaries. The ad object is rebuilt on every reload, either from
 * saved parameters or from config. Raising count recomputes outputAddition, and the ad only
 * advances once the summed levels reach its unlock level.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisasterData : UnitData<DisasterConfig> {
    public override UnitValueType[] types { get { return DisasterConfig.Types; } }
    public override string objectTypeKey { get { return "disaster"; } }

    public UnitValueConfig countConfig { get { return config.values["count"]; } }
    public UnitValueConfig speedConfig { get { return config.values["speed"]; } }
    public DisasterSkillValueConfig skillConfig { get { return (DisasterSkillValueConfig)config.values["skill"]; } }
    public UnitValueConfig outputConfig { get { return config.values["output"]; } }
    public UnitValueConfig skillLvUpConfig { get { return config.values["skillLvUp"]; } }

    public UnitValueData countData { get { return values["count"]; } }
    public UnitValueData speedData { get { return values["speed"]; } }
    public UnitValueData skillData { get { return values["skill"]; } }
    public UnitValueData outputData { get { return values["output"]; } }
    public UnitValueData skillLvUpData { get { return values["skillLvUp"]; } }

    /// <summary>
    /// Effects are cast down, so count truncates toward zero: an effect of 2.9 gives 2.
    /// </summary>
    public int count { get { return (int)countData.effect; } }
    public float speed { get { return (float)speedData.effect; } }
    public float skillTriggerInterval { get { return (float)skillData.effect; } }
    public float output { get { return (float)outputData.effect; } }
    public float skillLvUp { get { return (float)skillLvUpData.effect; } }

    public bool isCountMaxLevel { get { return countData.isMaxLevel; } }
    public bool isSpeedMaxLevel { get { return speedData.isMaxLevel; } }
    public bool isSkillMaxLevel { get { return skillData.isMaxLevel; } }
    public bool isOutputMaxLevel { get { return outputData.isMaxLevel; } }
    public bool isSkillLvUpMaxLevel { get { return skillLvUpData.isMaxLevel; } }

    public float outputAddition { get; private set; }

    public DisasterAdData ad { get; private set; }

    public MultiplyObjectByFloat speedMulObj { get; private set; }
    public MultiplyObjectByFloat stiMulObj { get; private set; }

    public bool isEventTask;

    public bool needShowAd { get { 
            if (!unlockAd)
                return false;

            // Once the ad has triggered, it stays shown only until its multiple expires.
            if (ad.hasTrigger && ad.multipleData.isExpired)
                return false;
            return true; } }
    public bool canPlayAd { get { return !ad.hasTrigger; } }
    /// <summary>
    /// Example: speed 2, skill 3 and output 1 give 6 - 3 = 3, so the ad unlocks once
    /// ad.config.unlockLevel is 3 or less.
    /// </summary>
    public bool unlockAd { get { return speedData.level + skillData.level + outputData.level - 3 >= ad.config.unlockLevel; } }

    /// <summary>
    /// True when raising the three levels by count more stays within the sum of their max levels.
    /// With maxes 10, 10, 10 and levels 9, 10, 8 (total 27), count 3 passes and 4 fails.
    /// </summary>
    public bool checkTriggerTrial (int count) { return speedData.level + skillData.level + outputData.level + count <= speedData.config.maxLevel + skillData.config.maxLevel + outputData.config.maxLevel; }

    public override void reloadDataOverByData (Dictionary<string, object> parameters) {
        base.reloadDataOverByData(parameters);
        ad = new DisasterAdData(id);
        ad.reloadData(DictionaryConvert.dictionaryValue<string, object>(parameters, "ad"), config.ad);
    }

    public override void reloadDataOverByConfig () {
        base.reloadDataOverByConfig();
        ad = new DisasterAdData(id);
        ad.reloadByConfig(config.ad);
    }

    protected override void updateValue () {
        base.updateValue();
        // Both multiplier objects are replaced with new ones at factor 1 on every value update.
        speedMulObj = new MultiplyObjectByFloat(1, (int)EduObjectHandler.CommonObject.practice);
        stiMulObj = new MultiplyObjectByFloat(1, (int)EduObjectHandler.CommonObject.practice);
        updateOutputAddition();
    }

    public override void upgradeLevel (string key, int level = 1) {
        base.upgradeLevel(key, level);
        // Only count feeds getOutputAddition, so other keys leave outputAddition unchanged.
        if (key == "count")
            updateOutputAddition();
    }

    public override void testUpgradeLevel (string key, int level = 1) {
        base.testUpgradeLevel(key, level);
        if (key == "count")
            updateOutputAddition();
    }

    public void updateOutputAddition () {
        outputAddition = getOutputAddition(count);
    }

    public float getOutputAddition (int cnt) {
        float addition = 1;
        DisasterConfig config = this.config;
        // Each unit of cnt multiplies by the entry at its index, clamped to the last entry: with
        // [1.1, 1.2] and cnt 3 this gives 1.1 * 1.2 * 1.2 = 1.584. An empty list or a cnt of 0
        // gives 1.
        if (config.outputAddition.Count > 0) {
            for (int i = 0; i < cnt; ++i)
                addition *= config.outputAddition[Mathf.Min(i, config.outputAddition.Count - 1)];
        }

        return addition;
    }

    public float getNextOutputAddition () {
        // Ratio of the next total to the current one, which is the single factor the next count
        // adds: with [1.1, 1.2] and count 2 this is 1.584 / 1.32 = 1.2.
        return getOutputAddition(count + 1) / outputAddition;
    }

    public void update (float dt) {
        if (unlockAd)
            ad.update(dt);
    }

    public override Dictionary<string, object> toCacheData () {
        // The ad's state is stored into cacheData before the base call produces the result.
        cacheData["ad"] = ad.toCacheData();
        return base.toCacheData();
    }
}
