/*
 * Parses one house definition from a config dictionary into nested objects. produce holds the tap
 * timing, the spawn angle and the output counts, and unlock holds the required level, gold and
 * gem. Each nested object reads its own sub-dictionary, and several integer and float fields are
 * given explicit defaults.
 */
using System.Collections.Generic;

public class HouseProduceTapConfig
{
    public float duration { get; private set; }
    public float rate { get; private set; }

    public HouseProduceTapConfig(Dictionary<string, object> parameters)
    {
        // Both tap values are floats read from "duration" and "rate", with no explicit default.
        duration = DictionaryConvert.floatValue(parameters, "duration");
        rate = DictionaryConvert.floatValue(parameters, "rate");
    }
}

public class HouseProduceAngleConfig
{
    public float max { get; private set; }
    public float min { get; private set; }
    /// <summary>
    /// This is kept as the raw string from the "direct" key, with no parsing here.
    /// </summary>
    public string direct { get; private set; }

    public HouseProduceAngleConfig(Dictionary<string, object> parameters)
    {
        max = DictionaryConvert.floatValue(parameters, "max");
        min = DictionaryConvert.floatValue(parameters, "min");
        direct = DictionaryConvert.stringValue(parameters, "direct");
    }
}

public class HouseProduceConfig
{
    public HouseProduceTapConfig tap { get; private set; }
    public HouseProduceAngleConfig angle { get; private set; }
    public int count { get; private set; }
    public int explosionCountRate { get; private set; }
    public float explosionTimeRate { get; private set; }

    public HouseProduceConfig(Dictionary<string, object> parameters)
    {
        tap = new HouseProduceTapConfig(DictionaryConvert.dictionaryValue(parameters, "tap", null));
        angle = new HouseProduceAngleConfig(DictionaryConvert.dictionaryValue(parameters, "angle", null));
        // The defaults given here are count 1, explosionCountRate 2 and explosionTimeRate 2;
        // explosionCountRate is an integer, while the time rate is a float.
        count = DictionaryConvert.intValue(parameters, "count", 1);
        explosionCountRate = DictionaryConvert.intValue(parameters, "explosionCountRate", 2);
        explosionTimeRate = DictionaryConvert.floatValue(parameters, "explosionTimeRate", 2);
    }
}

public class HouseUnlockConfig
{
    public int level { get; private set; }
    public double gold { get; private set; }
    public double gem { get; private set; }

    public HouseUnlockConfig(Dictionary<string, object> parameters)
    {
        // gold and gem are doubles, while the level is an int.
        level = DictionaryConvert.intValue(parameters, "level");
        gold = DictionaryConvert.doubleValue(parameters, "gold");
        gem = DictionaryConvert.doubleValue(parameters, "gem");
    }
}

public class HouseConfig
{
    public int id { get; private set; }
    public int gender { get; private set; }
    public HouseProduceConfig produce { get; private set; }
    public HouseUnlockConfig unlock { get; private set; }

    public HouseConfig(Dictionary<string, object> parameters)
    {
        id = DictionaryConvert.intValue(parameters, "id");
        // gender is given a default of 0, and the two nested sections are read from the "produce"
        // and "unlock" sub-dictionaries.
        gender = DictionaryConvert.intValue(parameters, "gender", 0);
        produce = new HouseProduceConfig(DictionaryConvert.dictionaryValue(parameters, "produce", null));
        unlock = new HouseUnlockConfig(DictionaryConvert.dictionaryValue(parameters, "unlock", null));
    }
}
