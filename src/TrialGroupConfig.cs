/*
 * Parses a trial group: trial definitions keyed by id, the sequence, cycle and cooldown number
 * lists, and the kill-target settings. TrialData.startCount reads killHuman, looking up a list by
 * a trial's negative count and scaling the chosen entry by player level, with countRate used for
 * entries marked not found. getTrial returns null for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialGroupKillHumanConfig
{
    public Dictionary<int, List<int>> count { get; private set; }
    public int countRate { get; private set; }

    public TrialGroupKillHumanConfig(Dictionary<string, object> parameters)
    {
        Dictionary<int, List<int>> temp = new Dictionary<int, List<int>>();
        // Keys arrive as strings and are converted with toInt, so a key "-1" matches a trial whose
        // count is -1; keys that convert to the same number keep the last list.
        foreach (KeyValuePair<string, object> kv in DictionaryConvert.dictionaryValue(parameters, "count"))
        {
            List<int> numberArray = new List<int>();
            foreach (object v in kv.Value.toList())
            {
                numberArray.Add(v.toInt());
            }
            temp[kv.Key.toInt()] = numberArray;
        }
        count = temp;
        // 60 is passed as the default argument for countRate.
        countRate = DictionaryConvert.intValue(parameters, "countRate", 60);
    }
}

public class TrialGroupConfig
{

    public Dictionary<int, TrialConfig> trials { get; private set; }
    public List<int> sequence { get; private set; }
    public List<int> cycle { get; private set; }
    public List<float> cooldown { get; private set; }
    public TrialGroupKillHumanConfig killHuman { get; private set; }

    public TrialConfig getTrial(int id)
    {
        trials.TryGetValue(id, out TrialConfig tc);
        return tc;
    }

    public TrialGroupConfig()
    {
        
    }

    public TrialGroupConfig(Dictionary<string, object> parameters)
    {
        trials = new Dictionary<int, TrialConfig>();
        foreach (object v in DictionaryConvert.listValue(parameters, "trial"))
        {
            TrialConfig tc = new TrialConfig(v.toDictionary());
            // A repeated trial id replaces the earlier definition.
            trials[tc.id] = tc;
        }
        List<int> sequenceTemp = new List<int>();
        // Each list keeps config order, with each element converted by toInt or toFloat.
        foreach (object v in DictionaryConvert.listValue(parameters, "sequence"))
        {
            sequenceTemp.Add(v.toInt());
        }
        sequence = sequenceTemp;
        List<int> cycleTemp = new List<int>();
        foreach (object v in DictionaryConvert.listValue(parameters, "cycle"))
        {
            cycleTemp.Add(v.toInt());
        }
        cycle = cycleTemp;
        List<float> cooldownTemp = new List<float>();
        foreach (object v in DictionaryConvert.listValue(parameters, "cooldown"))
        {
            cooldownTemp.Add(v.toFloat());
        }
        cooldown = cooldownTemp;
        killHuman = new TrialGroupKillHumanConfig(DictionaryConvert.dictionaryValue(parameters, "killHuman"));
    }
}
