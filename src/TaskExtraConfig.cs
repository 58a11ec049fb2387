/*
 * Reads the extra-round settings from a dictionary: count is the number of extra rounds
 * TaskExtraData.isMaxCount allows, and rate is stored alongside it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskExtraConfig
{

    public Dictionary<string, object> Config { get; private set; }

    public int count { get; private set; }
    public int rate { get; private set; }

    public TaskExtraConfig()
    {
        
    }

    public TaskExtraConfig(Dictionary<string, object> parameters)
    {
        Config = parameters;
        count = DictionaryConvert.intValue(Config, "count");
        rate = DictionaryConvert.intValue(Config, "rate");
    }

}
