/*
 * Tracks how many times each earn entry has been bought, along with a running multiplier, and
 * turns those counts plus EarnConfig entries into bonus amounts and gem prices. Counts live in six
 * dictionaries keyed by entry id, and each is also reachable through counts by its kind name.
 * Restoring saved data, recording purchases and toCacheData therefore all work on the same
 * objects. initialize creates the dictionaries, the reload methods fill multiply and counts, and
 * updateValue and each human explosion purchase recompute the cached human explosion time.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Carries one entry of each kind together with the EarnData that counts and prices them.
/// </summary>
public class EarnUIData {
    public EarnOutputConfig outputConfig;
    public EarnMultipleConfig multipleConfig;
    public EarnHumanExplosionConfig humanExplosionConfig;
    public EarnDisasterConfig disasterConfig;
    public EarnSpaceSkillConfig spaceSkillConfig;
    public EarnDisasterCountConfig disasterCountConfig;
    public EarnData earnData;
}

public class EarnData : UnitSimpleData<EarnConfig> {
    /// <summary>
    /// These names key both the lists EarnConfig reads and the counts map that toCacheData saves,
    /// so renaming one stops saved counts from being restored.
    /// </summary>
    public const string EarnTypeOutput = "output";
    public const string EarnTypeMultiple = "multiple";
    public const string EarnTypeHumanExplosion = "humanExplosion";
    public const string EarnTypeDisaster = "disaster";
    public const string EarnTypeSpaceSkill = "spaceSkill";
    public const string EarnTypeDisasterCount = "disasterCount";

    public float multiply {get; private set;}

    public Dictionary<string, Dictionary<int, int>> counts { get; private set; }
    public Dictionary<int, int> outputCounts { get; private set; }
    public Dictionary<int, int> multipleCounts { get; private set; }
    public Dictionary<int, int> humanExplosionCounts { get; private set; }
    public Dictionary<int, int> disasterCounts { get; private set; }
    public Dictionary<int, int> spaceSkillCounts { get; private set; }
    public Dictionary<int, int> disasterCountCounts { get; private set; }

    public float addHumanExplosionTime { get; private set; }

    public override void initialize() {
        base.initialize();
        counts = new Dictionary<string, Dictionary<int, int>>();
        outputCounts = new Dictionary<int, int>();
        multipleCounts = new Dictionary<int, int>();
        humanExplosionCounts = new Dictionary<int, int>();
        disasterCounts = new Dictionary<int, int>();
        spaceSkillCounts = new Dictionary<int, int>();
        disasterCountCounts = new Dictionary<int, int>();
        // The same dictionary instances are registered in counts, so filling counts in
        // reloadDataByData also fills the typed properties.
        counts[EarnTypeOutput] = outputCounts;
        counts[EarnTypeMultiple] = multipleCounts;
        counts[EarnTypeHumanExplosion] = humanExplosionCounts;
        counts[EarnTypeDisaster] = disasterCounts;
        counts[EarnTypeSpaceSkill] = spaceSkillCounts;
        counts[EarnTypeDisasterCount] = disasterCountCounts;
    }

    protected override void reloadDataByData (Dictionary<string, object> parameters) {
        base.reloadDataByData(parameters);
        // multiply defaults to 1.0 when the saved data has no value for it.
        multiply = DictionaryConvert.floatValue<string, object>(parameters, "multiply", 1.0f);
        Dictionary<string, object> countsDic = DictionaryConvert.dictionaryValue<string, object>(parameters, "counts");
        if (countsDic != null) {
            // Only the six known kinds are read from the saved counts, and saved keys are
            // converted back to int ids: {"disaster": {"3": 2}} sets disasterCounts[3] = 2.
            // Existing entries are overwritten but not cleared.
            foreach (var countsKvp in counts) {
                Dictionary<string, object> countDic = DictionaryConvert.dictionaryValue<string, object>(countsDic, countsKvp.Key);
                if (countDic != null) {
                    foreach (var pair in countDic) {
                        countsKvp.Value[ObjectConvert.toInt(pair.Key)] = ObjectConvert.toInt(pair.Value);
                    }
                }
            }
        }
    }

    protected override void reloadDataByConfig () {
        base.reloadDataByConfig();
        // Starting from config resets multiply to 1 but leaves the counts as they are.
        multiply = 1.0f;
    }

    protected override void updateValue () {
        base.updateValue();
        updateAddTimeByHumanExplosion();
    }

    public void updateMultiply(EarnMultipleConfig config) {
        // Rates add rather than multiply: starting at 1.0, two purchases with rate 0.5 give 2.0.
        multiply += config.rate;
    }

    public void updateBuyCount (EarnHumanExplosionConfig config) {
        int count;
        // TryGetValue leaves 0 for an id never bought, so the first purchase stores 1. No cap is
        // checked here; isMaxBuyCount is the separate check.
        humanExplosionCounts.TryGetValue(config.id, out count);
        count++;
        humanExplosionCounts[config.id] = count;
        // Only this kind feeds addHumanExplosionTime, so that total is recomputed after the count
        // changes.
        updateAddTimeByHumanExplosion();
    }

    public void updateBuyCount(EarnDisasterConfig config) {
        int count;
        disasterCounts.TryGetValue(config.id, out count);
        count++;
        disasterCounts[config.id] = count;
    }

    public void updateBuyCount(EarnSpaceSkillConfig config) {
        int count;
        spaceSkillCounts.TryGetValue(config.id, out count);
        count++;
        spaceSkillCounts[config.id] = count;
    }

    public void updateBuyCount(EarnDisasterCountConfig config) {
        int count;
        disasterCountCounts.TryGetValue(config.id, out count);
        count++;
        disasterCountCounts[config.id] = count;
    }

    public bool isMaxBuyCount (EarnHumanExplosionConfig config) {
        int count;
        humanExplosionCounts.TryGetValue(config.id, out count);
        // The int count is compared with the float maxCount: with maxCount 3, a count of 3 is at
        // the cap.
        return count >= config.maxCount;
    }
    public bool isMaxBuyCount(EarnDisasterConfig config) {
        int count;
        disasterCounts.TryGetValue(config.id, out count);
        return count >= config.maxCount;
    }
    public bool isMaxBuyCount(EarnSpaceSkillConfig config) {
        int count;
        spaceSkillCounts.TryGetValue(config.id, out count);
        return count >= config.maxCount;
    }
    public bool isMaxBuyCount(EarnDisasterCountConfig config) {
        int count;
        disasterCountCounts.TryGetValue(config.id, out count);
        return count >= config.maxCount;
    }

    private void updateAddTimeByHumanExplosion () {
        addHumanExplosionTime = 0;
        // Sums over every human explosion entry: two entries with time 10, bought 2 and 1 times,
        // give 30.
        foreach (EarnHumanExplosionConfig config in this.config.humanExplosion.ToArray) {
            int buyCount = 0;
            humanExplosionCounts.TryGetValue(config.id, out buyCount);
            addHumanExplosionTime += buyCount * config.time;
        }
    }

    public float getAddTimeByHumanExplosion () {
        // Uses only the entry at index 0, which is the lowest id after EarnConfig's sort, whereas
        // updateAddTimeByHumanExplosion sums all entries. The list must not be empty.
        EarnHumanExplosionConfig config = this.config.humanExplosion[0];
        int buyCount;
        humanExplosionCounts.TryGetValue(config.id, out buyCount);
        return buyCount * config.time;
    }
    public float getNextAddTimeByHumanExplosion () {
        EarnHumanExplosionConfig config = this.config.humanExplosion[0];
        int buyCount;
        humanExplosionCounts.TryGetValue(config.id, out buyCount);
        // The next value is capped at maxCount truncated to int: with time 5 and maxCount 3, a
        // buyCount of 3 gives min(4, 3) * 5 = 15, the same as the current value.
        return Math.Min(buyCount + 1, (int)config.maxCount) * config.time;
    }

    public float getAddTimeByDisaster(int disasterId) {
        // A disasterId with no matching entry yields 0.
        EarnDisasterConfig config = this.config.disaster.Find((EarnDisasterConfig x) => x.disasterId == disasterId);
        if (config == null)
            return 0;
        int buyCount;
        // Counters are kept by config id, as updateBuyCount increments them.
        disasterCounts.TryGetValue(config.id, out buyCount);
        return buyCount * config.time;
    }
    public float getNextAddTimeByDisaster(int disasterId) {
        EarnDisasterConfig config = this.config.disaster.Find((EarnDisasterConfig x) => x.disasterId == disasterId);
        if (config == null)
            return 0;
        int buyCount;
        disasterCounts.TryGetValue(config.id, out buyCount);
        return Math.Min(buyCount + 1, (int)config.maxCount) * config.time;
    }

    public float getAddTimeBySpaceSkill(int spaceSkillId) {
        EarnSpaceSkillConfig config = this.config.spaceSkill.Find((EarnSpaceSkillConfig x) => x.spaceSkillId == spaceSkillId);
        if (config == null)
            return 0;
        int buyCount;
        spaceSkillCounts.TryGetValue(config.id, out buyCount);
        return buyCount * config.time;
    }
    public float getNextAddTimeBySpaceSkill(int spaceSkillId) {
        EarnSpaceSkillConfig config = this.config.spaceSkill.Find((EarnSpaceSkillConfig x) => x.spaceSkillId == spaceSkillId);
        if (config == null)
            return 0;
        int buyCount;
        spaceSkillCounts.TryGetValue(config.id, out buyCount);
        return Math.Min(buyCount + 1, (int)config.maxCount) * config.time;
    }

    public int getCountByDisasterCount(int disasterId) {
        EarnDisasterCountConfig config = this.config.disasterCount.Find((EarnDisasterCountConfig x) => x.disasterId == disasterId);
        if (config == null)
            return 0;
        int buyCount = 0;
        disasterCountCounts.TryGetValue(config.id, out buyCount);
        // The bonus grows linearly: a count of 2 per purchase and 3 purchases give 6.
        return buyCount * config.count;
    }
    public int getNextCountByDisasterCount(int disasterId) {
        EarnDisasterCountConfig config = this.config.disasterCount.Find((EarnDisasterCountConfig x) => x.disasterId == disasterId);
        if (config == null)
            return 0;
        int buyCount = 0;
        disasterCountCounts.TryGetValue(config.id, out buyCount);
        // maxCount is already an int for this kind, so the cap needs no cast.
        return Math.Min(buyCount + 1, config.maxCount) * config.count;
    }

    public double getCostGem(EarnHumanExplosionConfig config) {
        int count;
        humanExplosionCounts.TryGetValue(config.id, out count);
        // The price rises linearly with purchases: gem 10, addGem 5 and 2 purchases cost 20.
        return config.gem + config.addGem * count;
    }

    public double getCostGem(EarnDisasterConfig config) {
        int count;
        disasterCounts.TryGetValue(config.id, out count);
        // The purchase count indexes the gems table, clamped to its last entry: with [10, 20, 40],
        // count 1 costs 20 and count 5 costs 40. The table must be non-null and non-empty.
        if (count >= config.gems.Count)
            return config.gems[config.gems.Count - 1];
        return config.gems[count];
    }

    public double getCostGem(EarnSpaceSkillConfig config) {
        int count;
        spaceSkillCounts.TryGetValue(config.id, out count);
        return config.gem + config.addGem * count;
    }

    public double getCostGem(EarnDisasterCountConfig config) {
        int count;
        disasterCountCounts.TryGetValue(config.id, out count);
        if (count >= config.gems.Count)
            return config.gems[config.gems.Count - 1];
        return config.gems[count];
    }

    public override Dictionary<string, object> toCacheData () {
        cacheData["multiply"] = multiply;
        // The live counts map is stored, not a copy, so later purchases are visible through
        // cacheData without another call.
        cacheData["counts"] = counts;
        return base.toCacheData();
    }
}
