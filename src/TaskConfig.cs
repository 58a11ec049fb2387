/*
 * Parses one task definition: id, name, type, a list of per-round targets and a gem reward.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskConfig
{

    public Dictionary<string, object> Config { get; private set; }

    public int id { get; private set; }
    public string name { get; private set; }
    public int type { get; private set; }
    public List<int> count { get; private set; }
    public double gem { get; private set; }

    public TaskConfig()
    {

    }

    public TaskConfig(Dictionary<string, object> parameters)
    {
        Config = parameters;
        id = DictionaryConvert.intValue(Config, "id");
        name = DictionaryConvert.stringValue(Config, "name");
        // The type string is resolved through TaskType.Types, so a string missing from that table
        // throws KeyNotFoundException.
        type = TaskType.Types[DictionaryConvert.stringValue(Config, "type")];
        count = new List<int>();
        // Entry i is the target for round i; TaskData.start clamps the round index to the last
        // entry.
        foreach (object v in DictionaryConvert.listValue(Config, "count")) {
            count.Add(v.toInt());
        }
        gem = DictionaryConvert.doubleValue(Config, "gem");
    }

}
