/*
 * Reads a space skill's id, spawn interval, duration and range from a parameter dictionary; the
 * properties are set once here and read-only afterwards.
 */
using System.Collections.Generic;

public class SpaceSkillConfig
{

    public int id { get; private set; }
    /// <summary>
    /// Compared against summed update steps, so it uses the same time unit as dt.
    /// </summary>
    public float interval { get; private set; }
    public float duration { get; private set; }
    public float range { get; private set; }

    public SpaceSkillConfig(Dictionary<string, object> parameters)
    {
        id = DictionaryConvert.intValue(parameters, "id");
        interval = DictionaryConvert.floatValue(parameters, "interval");
        duration = DictionaryConvert.floatValue(parameters, "duration");
        range = DictionaryConvert.floatValue(parameters, "range");
    }
}
