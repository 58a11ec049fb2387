using System.Collections.Generic;

/*
 * @Description: 点击房子广告配置 (adTapHouse.json "adTapHouse")
 */
public class AdTapHouseConfig
{
    /// <summary>
    /// 第n次获得的时间(秒), the last entry repeats
    /// </summary>
    public List<double> time { get; private set; }

    /// <summary>
    /// 最多积累的时间(秒)
    /// </summary>
    public double max { get; private set; }

    /// <summary>
    /// 钻石价格
    /// </summary>
    public double gem { get; private set; }

    /// <summary>
    /// 自动点击房子的间隔(秒)
    /// </summary>
    public float interval { get; private set; }

    public AdTapHouseConfig(Dictionary<string, object> parameters)
    {
        time = new List<double>();
        foreach (object obj in DictionaryConvert.listValue(parameters, "time"))
        {
            time.Add(ObjectConvert.toDouble(obj));
        }
        max = DictionaryConvert.doubleValue(parameters, "max");
        gem = DictionaryConvert.doubleValue(parameters, "gem");
        interval = DictionaryConvert.floatValue(parameters, "interval");
    }
}
