/*
 * Reads a production income base from the config keys "base", "extra" and "baseExtra", the last
 * defaulting to 1. HumanExtraCountConfig reads the same dictionary and adds an integer "count".
 */
using System.Collections.Generic;

public class HumanBaseConfig
{
    // 生产收入基础
    public double baseValue { get; private set; }

    // 生产收入额外
    public double extraValue { get; private set; }

    // 生产收入基数
    public double baseExtra { get; private set; }

    public HumanBaseConfig(Dictionary<string, object> parameters)
    {
        // The property names differ from the keys: baseValue comes from "base" and extraValue from
        // "extra".
        this.baseValue = DictionaryConvert.doubleValue(parameters, "base");
        this.baseExtra = DictionaryConvert.doubleValue(parameters, "baseExtra", 1);
        this.extraValue = DictionaryConvert.doubleValue(parameters, "extra");
    }
}

public class HumanExtraCountConfig : HumanBaseConfig
{
    public int count { get; private set; }

    public HumanExtraCountConfig(Dictionary<string, object> parameters) : base(parameters)
    {
        this.count = DictionaryConvert.intValue(parameters, "count");
    }
}
