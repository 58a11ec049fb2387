/*
 * Parses human appearance settings. Each list entry becomes one HumanAppearConfigObject holding
 * timing values, a count range and a radius range. HumanAppearConfig keeps these objects in an
 * array in list order, and HumanAppearData picks one HumanAppearConfig per level.
 */
using System.Collections.Generic;

public class HumanAppearConfigObject
{
    // 延迟时间
    public float delay { get; private set; }

    // 速率
    public float speedRate { get; private set; }

    // 准备时间
    public float prepareTime { get; private set; }

    // 最少生成数量
    public int minCount { get; private set; }

    // 最多生成数量
    public int maxCount { get; private set; }

    // 数量间隔
    public float interval { get; private set; }

    // 停留时间
    public float stayTime { get; private set; }

    // 最小范围
    public float minRadius { get; private set; }

    // 最大范围
    public float maxRadius { get; private set; }

    public HumanAppearConfigObject(Dictionary<string, object> parameters)
    {
        this.delay = DictionaryConvert.floatValue(parameters, "delay");
        // speedRate is given a default of 1, while the other timing values get no explicit
        // default.
        this.speedRate = DictionaryConvert.floatValue(parameters, "speedRate", 1);
        this.prepareTime = DictionaryConvert.floatValue(parameters, "prepareTime");
        // Both count bounds come from a nested "count" dictionary with "min" and "max" keys,
        // fetched separately for each bound; the radius below works the same way with float
        // bounds.
        this.minCount = DictionaryConvert.intValue(DictionaryConvert.dictionaryValue(parameters, "count"), "min");
        this.maxCount = DictionaryConvert.intValue(DictionaryConvert.dictionaryValue(parameters, "count"), "max");
        this.interval = DictionaryConvert.floatValue(parameters, "interval");
        this.stayTime = DictionaryConvert.floatValue(parameters, "stayTime");
        this.minRadius = DictionaryConvert.floatValue(DictionaryConvert.dictionaryValue(parameters, "radius"), "min");
        this.maxRadius = DictionaryConvert.floatValue(DictionaryConvert.dictionaryValue(parameters, "radius"), "max");
    }
}

public class HumanAppearConfig
{
    public HumanAppearConfigObject[] objs;

    public HumanAppearConfig(List<object> parameters)
    {
        // The array length equals the list length, so entry i is parsed from parameters[i].
        objs = new HumanAppearConfigObject[parameters.Count];
        for (int i = 0; i < parameters.Count; i++)
        {
            objs[i] = new HumanAppearConfigObject(ObjectConvert.toDictionary(parameters[i]));
        }
    }
}
