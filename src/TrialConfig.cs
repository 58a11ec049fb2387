/*
 * Parses one trial definition: id, name, type, target count, disaster id and gem reward.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialConfig
{

    public Dictionary<string, object> Config { get; private set; }

    public int id { get; private set; }
    public string name { get; private set; }
    public int type { get; private set; }
    public int count { get; private set; }
    public int disasterId { get; private set; }
    public double gem { get; private set; }

    public TrialConfig()
    {
        
    }

    public TrialConfig(Dictionary<string, object> parameters)
    {
        Config = parameters;
        id = DictionaryConvert.intValue(Config, "id");
        name = DictionaryConvert.stringValue(Config, "name");
        // Resolved through TrialType.Types; an unknown type string throws KeyNotFoundException.
        type = TrialType.Types[DictionaryConvert.stringValue(Config, "type")];
        // For kill trials a negative count is not a target but a key into
        // TrialGroupKillHumanConfig.count, used by TrialData.startCount.
        count = DictionaryConvert.intValue(Config, "count");
        disasterId = DictionaryConvert.intValue(Config, "disasterId");
        gem = DictionaryConvert.doubleValue(Config, "gem");
    }

}
