/*
 * Parses the daily sign-in config. Each entry of the sign list becomes a SignConfig keyed by its
 * id, with a later duplicate id replacing an earlier one. An adsRate value is read as well.
 */
using System.Collections.Generic;

/// <summary>
/// 每日签到配置
/// </summary>
public class SignGroupConfig
{
    public Dictionary<int, SignConfig> signs { get; private set; }
    public float adsRate { get; private set; }

    public SignGroupConfig() { }
    public SignGroupConfig(Dictionary<string, object> parameters)
    {
        this.signs = new Dictionary<int, SignConfig>();
        var signs = DictionaryConvert.listValue(parameters, "sign");
        foreach (var obj in signs)
        {
            var c = new SignConfig(ObjectConvert.toDictionary(obj));
            this.signs[c.id] = c;
        }

        this.adsRate = DictionaryConvert.floatValue(parameters, "adsRate");
    }
}
