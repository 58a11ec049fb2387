/*
 * Holds one sign-in reward entry parsed from a config dictionary: its id and gem amount, with the
 * raw dictionary kept in Config.
 */
using System.Collections.Generic;

/// <summary>
/// 奖励配置
/// </summary>
public class SignConfig
{
    public Dictionary<string, object> Config { get; private set; }

    public int id { get; private set; }
    public double gem { get; private set; }

    public SignConfig() { }
    public SignConfig(Dictionary<string, object> parameters)
    {
        this.Config = parameters;
        this.id = DictionaryConvert.intValue(Config, "id");
        this.gem = DictionaryConvert.doubleValue(Config, "gem");
    }
}
