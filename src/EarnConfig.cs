/*
 * Parses configuration lists from a dictionary into typed entries. EarnConfig reads six lists by
 * key. For each element it creates the matching EarnBaseConfig subclass, lets that entry read its
 * own fields through initialize, and then sorts the list by id. EarnBaseConfig reads the id and
 * gem shared by every kind; each subclass calls the base first and then reads its extra keys.
 */
using System;
using System.Collections.Generic;

public class EarnBaseConfig {
    /// <summary>
    /// EarnData keys its purchase counts by this id, and getList sorts by it.
    /// </summary>
    public int id { get; private set; }
    /// <summary>
    /// Base price. For the human explosion and space skill kinds, EarnData adds addGem once per
    /// purchase; the disaster kinds price from the gems table instead.
    /// </summary>
    public double gem { get; private set; }

    public virtual void initialize(Dictionary<string, object> paramters) {
        id = DictionaryConvert.intValue<string, object>(paramters, "id");
        gem = DictionaryConvert.doubleValue<string, object>(paramters, "gem");
    }
}

public class EarnOutputConfig : EarnBaseConfig {
    public float time { get; private set; }
    public override void initialize(Dictionary<string, object> paramters) {
        base.initialize(paramters);
        time = DictionaryConvert.floatValue<string, object>(paramters, "time");
    }
}

public class EarnHumanExplosionConfig : EarnBaseConfig {
    public float time { get; private set; }
    public float maxCount { get; private set; }
    public double addGem { get; private set; }

    public override void initialize(Dictionary<string, object> paramters) {
        base.initialize(paramters);
        time = DictionaryConvert.floatValue<string, object>(paramters, "time");
        maxCount = DictionaryConvert.floatValue<string, object>(paramters, "maxCount");
        addGem = DictionaryConvert.doubleValue<string, object>(paramters, "addGem");
    }
}

public class EarnDisasterConfig : EarnBaseConfig {
    public float time { get; private set; }
    public float maxCount { get; private set; }
    /// <summary>
    /// Stays null when the "gems" key holds no list. Otherwise each element is converted to double
    /// in order, and EarnData indexes the table by purchase count.
    /// </summary>
    public List<double> gems { get; private set; }
    public int disasterId { get; private set; }

    public override void initialize(Dictionary<string, object> paramters) {
        base.initialize(paramters);
        time = DictionaryConvert.floatValue<string, object>(paramters, "time");
        maxCount = DictionaryConvert.floatValue<string, object>(paramters, "maxCount");
        List<object> list = DictionaryConvert.listValue<string, object>(paramters, "gems");
        if (list != null) {
            gems = new List<double>();
            foreach (object listObj in list) {
                gems.Add(ObjectConvert.toDouble(listObj));
            }
        }
        disasterId = DictionaryConvert.intValue<string, object>(paramters, "disasterId");
    }
}

public class EarnSpaceSkillConfig : EarnBaseConfig {
    public float time { get; private set; }
    public float maxCount { get; private set; }
    public double addGem { get; private set; }
    public int spaceSkillId { get; private set; }

    public override void initialize(Dictionary<string, object> paramters) {
        base.initialize(paramters);
        time = DictionaryConvert.floatValue<string, object>(paramters, "time");
        maxCount = DictionaryConvert.floatValue<string, object>(paramters, "maxCount");
        addGem = DictionaryConvert.doubleValue<string, object>(paramters, "addGem");
        spaceSkillId = DictionaryConvert.intValue<string, object>(paramters, "spaceSkillId");
    }
}

public class EarnMultipleConfig : EarnBaseConfig {
    public float rate { get; private set; }

    public override void initialize(Dictionary<string, object> paramters) {
        base.initialize(paramters);
        rate = DictionaryConvert.floatValue<string, object>(paramters, "rate");
    }
}

public class EarnDisasterCountConfig : EarnBaseConfig {
    public int count { get; private set; }
    /// <summary>
    /// An int here, unlike the float maxCount of the other kinds, so EarnData uses it as a cap
    /// without a cast.
    /// </summary>
    public int maxCount { get; private set; }
    public List<double> gems { get; private set; }
    public int disasterId { get; private set; }

    public override void initialize(Dictionary<string, object> paramters) {
        base.initialize(paramters);
        count = DictionaryConvert.intValue<string, object>(paramters, "count");
        maxCount = DictionaryConvert.intValue<string, object>(paramters, "maxCount");
        List<object> list = DictionaryConvert.listValue<string, object>(paramters, "gems");
        if (list != null) {
            gems = new List<double>();
            foreach (object listObj in list) {
                gems.Add(ObjectConvert.toDouble(listObj));
            }
        }
        disasterId = DictionaryConvert.intValue<string, object>(paramters, "disasterId");
    }
}


public class EarnConfig {

    public ExtendList<EarnOutputConfig> output { get; private set; }
    public ExtendList<EarnMultipleConfig> multiple { get; private set; }
    public ExtendList<EarnHumanExplosionConfig> humanExplosion { get; private set; }
    public ExtendList<EarnDisasterConfig> disaster { get; private set; }
    public ExtendList<EarnSpaceSkillConfig> spaceSkill { get; private set; }
    public ExtendList<EarnDisasterCountConfig> disasterCount { get; private set; }

    /// <summary>
    /// Leaves every list null; only the dictionary constructor fills them.
    /// </summary>
    public EarnConfig () {
    }

    /// <summary>
    /// These keys match the EarnType constants in EarnData, which uses the same names for its
    /// per-kind count maps.
    /// </summary>
    public EarnConfig (Dictionary<string, object> paramters) {
        output = getList<EarnOutputConfig>(paramters, "output");
        multiple = getList<EarnMultipleConfig>(paramters, "multiple");
        humanExplosion = getList<EarnHumanExplosionConfig>(paramters, "humanExplosion");
        disaster = getList<EarnDisasterConfig>(paramters, "disaster");
        spaceSkill = getList<EarnSpaceSkillConfig>(paramters, "spaceSkill");
        disasterCount = getList<EarnDisasterCountConfig>(paramters, "disasterCount");
    }

    /// <summary>
    /// Builds one typed entry per element of the list under key, then sorts ascending by id, so
    /// index 0 holds the lowest id. EarnData relies on this for the human explosion entry it reads
    /// first.
    /// </summary>
    private ExtendList<T> getList<T>(Dictionary<string, object> parameters, string key)where T : EarnBaseConfig, new() {

        ExtendList<T> list = new ExtendList<T>();
        foreach (object obj in DictionaryConvert.listValue<string, object>(parameters, key)) {
            // The new() constraint lets each element be built as its own subclass, and the virtual
            // initialize reads that subclass's extra keys after the base id and gem.
            T config = new T();
            config.initialize(ObjectConvert.toDictionary(obj));
            list.Add(config);
        }
        list.Sort((T x, T y) => x.id.CompareTo(y.id));
        return list;
    }
}
