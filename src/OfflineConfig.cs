/*
 * Holds the offline earnings settings read from offline.json through ReloadConfig.
 */
using System.Collections.Generic;

/// <summary>
/// 离线收益配置 (offline.json)
/// </summary>
public class OfflineConfig
{
    // 最多计算的离线时间(秒)
    public int maxTime { get; private set; }

    // 弹出离线收益的最少离线时间(秒)
    public int minTime { get; private set; }

    // 离线收益占在线产出的比例
    public float offlineCF { get; private set; }

    // 去广告后的离线收益倍率
    public float adsRate { get; private set; }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        // A null config or missing key sets the value to 0, so minTime and maxTime then both read
        // 0.
        maxTime = DictionaryConvert.intValue(config, "maxTime");
        minTime = DictionaryConvert.intValue(config, "minTime");
        offlineCF = DictionaryConvert.floatValue(config, "offlineCF");
        adsRate = DictionaryConvert.floatValue(config, "adsRate");
    }
}
