/*
 * Builds the honor definitions from the "honor" list, keyed by id so that a repeated id keeps the
 * later entry, and reads adsRate as a float alongside them.
 */
using System.Collections.Generic;

public class HonorGroupConfig
{
    public Dictionary<int, HonorConfig> honors { get; private set; }
    public float adsRate { get; private set; }

    public HonorGroupConfig()
    {
    }

    public HonorGroupConfig(Dictionary<string, object> parameters)
    {
        honors = new Dictionary<int, HonorConfig>();
        List<object> arr = DictionaryConvert.listValue(parameters, "honor", null);
        foreach (object obj in arr)
        {
            HonorConfig honor = new HonorConfig(ObjectConvert.toDictionary(obj, null));
            honors[honor.id] = honor;
        }
        adsRate = DictionaryConvert.floatValue(parameters, "adsRate");
    }
}
