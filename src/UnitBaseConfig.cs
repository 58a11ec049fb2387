/*
 * Reads the four numeric terms of a cost or effect formula from a parameter dictionary.
 */
using System.Collections.Generic;

public class UnitBaseConfig
{
    public double baseValue
    {
        get;
        private set;
    }

    public double baseExtra
    {
        get;
        private set;
    }

    public double extraValue
    {
        get;
        private set;
    }

    public double rateValue
    {
        get;
        private set;
    }

    /// <summary>
    /// Missing keys fall back to 0 for base and extra, and to 1 for baseExtra and rate. The last
    /// two are factors in UnitValueConfig.getCost, so leaving one out keeps the product unchanged.
    /// </summary>
    public UnitBaseConfig(Dictionary<string, object> parameters)
    {
        this.baseValue = DictionaryConvert.doubleValue<string, object>(parameters, "base", 0.0);
        this.baseExtra = DictionaryConvert.doubleValue<string, object>(parameters, "baseExtra", 1.0);
        this.extraValue = DictionaryConvert.doubleValue<string, object>(parameters, "extra", 0.0);
        this.rateValue = DictionaryConvert.doubleValue<string, object>(parameters, "rate", 1.0);
    }
}
