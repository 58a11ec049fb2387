/*
 * Adds a userLevel map, parsed from string keys and values, to the base cost terms.
 */
using System.Collections.Generic;

public class UnitCostConfig : UnitBaseConfig
{
    public Dictionary<int, int> userLevel
    {
        get;
        private set;
    }

    public UnitCostConfig(Dictionary<string, object> parameters) : base(parameters)
    {
        this.userLevel = new Dictionary<int, int>();
        Dictionary<string, object> stringObjectDictionary = DictionaryConvert.dictionaryValue<string, object>(parameters, "userLevel", null);
        if (stringObjectDictionary != null)
        {
            foreach (KeyValuePair<string, object> current in stringObjectDictionary)
            {
                // Both key and value go through ObjectConvert.toInt with 0 as the fallback, so
                // keys that convert to the same int collapse into a single entry and the last one
                // wins.
                this.userLevel[ObjectConvert.toInt(current.Key, 0)] = ObjectConvert.toInt(current.Value, 0);
            }
        }
    }
}
