/*
 * Parses one honor definition from a config dictionary. Its type string selects both the numeric
 * type and the counting mode from HonorType. The "count" list holds one target per level, and a
 * nested "reward" section holds per-claim gem and lvUpPiece lists. HonorParameters carries the
 * amount and event id that the honor progress calls consume.
 */
using System.Collections.Generic;
using UnityEngine;

public struct HonorParameters
{
    public double cnt;
    public int eventId;

    public HonorParameters(double cnt, int eventId = -1)
    {
        this.cnt = cnt;
        this.eventId = eventId;
    }

    public static HonorParameters Default = new HonorParameters(1, -1);
}

public class HonorRewardConfig
{
    public Dictionary<string, object> Config { get; private set; }

    public List<double> gem { get; private set; }
    public List<double> lvUpPiece { get; private set; }

    public double getGem(int level)
    {
        // The level indexes the list but is clamped to its last entry, and an empty list yields 0;
        // for example, gem [5, 10, 20] with level 7 returns 20.
        if (gem.Count == 0) return 0;
        return gem[Mathf.Min(gem.Count - 1, level)];
    }

    public double getLvUpPiece(int level)
    {
        if (lvUpPiece.Count == 0) return 0;
        return lvUpPiece[Mathf.Min(lvUpPiece.Count - 1, level)];
    }

    public HonorRewardConfig(Dictionary<string, object> parameters)
    {
        Config = parameters;
        gem = getList(parameters, "gem");
        lvUpPiece = getList(parameters, "lvUpPiece");
    }

    private List<double> getList(Dictionary<string, object> parameters, string key)
    {
        List<double> list = new List<double>();
        List<object> arr = DictionaryConvert.listValue(parameters, key);
        // A missing key gives an empty list, which getGem and getLvUpPiece turn into 0.
        if (arr == null) return list;

        foreach (object obj in arr)
        {
            list.Add(ObjectConvert.toDouble(obj));
        }
        return list;
    }
}

public class HonorConfig
{
    public int id { get; private set; }
    public int type { get; private set; }
    public string name { get; private set; }
    public int calculate { get; private set; }
    public int order { get; private set; }
    public int eventId { get; private set; }
    public HonorRewardConfig reward { get; private set; }

    public List<double> count { get; private set; }

    // 最大等级
    public int maxLevel { get; private set; }

    public double getCount(int level)
    {
        // This is clamped like the reward lookups, so levels past the end reuse the last target;
        // count must hold at least one entry, since an empty list gives index -1.
        return count[Mathf.Min(level, count.Count - 1)];
    }

    public HonorConfig()
    {

    }

    public HonorConfig(Dictionary<string, object> parameters)
    {
        id = DictionaryConvert.intValue(parameters, "id");
        string typeStr = DictionaryConvert.stringValue(parameters, "type");
        // Both lookups throw KeyNotFoundException if the type string is not a key in HonorType.
        this.type = HonorType.Types[typeStr];
        this.name = DictionaryConvert.stringValue(parameters, "name");
        this.calculate = HonorType.Calculates[typeStr];
        order = DictionaryConvert.intValue(parameters, "order");
        this.eventId = DictionaryConvert.intValue(parameters, "eventId", -1);
        reward = new HonorRewardConfig(DictionaryConvert.dictionaryValue(parameters, "reward", null));

        count = getList(parameters, "count");
        // Each count entry is one level, so three targets give maxLevel 3.
        maxLevel = count.Count;
    }

    private List<double> getList(Dictionary<string, object> parameters, string key)
    {
        List<double> list = new List<double>();
        List<object> arr = DictionaryConvert.listValue(parameters, key);
        if (arr == null) return list;

        foreach (object obj in arr)
        {
            list.Add(ObjectConvert.toDouble(obj));
        }
        return list;
    }
}
