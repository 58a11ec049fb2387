using System.Collections.Generic;

/// <summary>
/// 人口成长配置 (human.json "human", one file per area). Output, speed and extra count each have
/// a curve for the value, a curve for its gold cost and a max level.
/// </summary>
public class HumanConfig
{
    // 每个人口的收入
    public HumanBaseConfig output { get; private set; }
    public HumanBaseConfig outputCost { get; private set; }
    public int outputMaxLevel { get; private set; }

    // 房子产人的间隔(秒)
    public HumanBaseConfig speed { get; private set; }
    public HumanBaseConfig speedCost { get; private set; }
    public int speedMaxLevel { get; private set; }

    // 额外产人的概率, count 为额外的人数
    public HumanExtraCountConfig extraCount { get; private set; }
    public HumanBaseConfig extraCountCost { get; private set; }
    public int extraCountMaxLevel { get; private set; }

    public HumanConfig(Dictionary<string, object> parameters)
    {
        output = new HumanBaseConfig(DictionaryConvert.dictionaryValue(parameters, "output"));
        outputCost = new HumanBaseConfig(DictionaryConvert.dictionaryValue(parameters, "outputCost"));
        outputMaxLevel = DictionaryConvert.intValue(parameters, "outputMaxLevel");

        speed = new HumanBaseConfig(DictionaryConvert.dictionaryValue(parameters, "speed"));
        speedCost = new HumanBaseConfig(DictionaryConvert.dictionaryValue(parameters, "speedCost"));
        speedMaxLevel = DictionaryConvert.intValue(parameters, "speedMaxLevel");

        extraCount = new HumanExtraCountConfig(DictionaryConvert.dictionaryValue(parameters, "extraCount"));
        extraCountCost = new HumanBaseConfig(DictionaryConvert.dictionaryValue(parameters, "extraCountCost"));
        extraCountMaxLevel = DictionaryConvert.intValue(parameters, "extraCountMaxLevel");
    }
}
