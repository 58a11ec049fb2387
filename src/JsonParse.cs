using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// JSON in the plain shapes the data classes use: Dictionary&lt;string, object&gt;,
/// List&lt;object&gt;, long, double, bool and string. Dictionaries with int keys are written with
/// string keys and read back as string-keyed dictionaries.
/// </summary>
public static class JsonParse
{
    public static string SerializeObject(object value)
    {
        return JsonConvert.SerializeObject(value);
    }

    public static object DeserializeObject(string json)
    {
        return ToPlain(JToken.Parse(json));
    }

    private static object ToPlain(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
            case JTokenType.Array:
                return token.Select(ToPlain).ToList();
            case JTokenType.Integer:
                return token.Value<long>();
            case JTokenType.Float:
                return token.Value<double>();
            case JTokenType.Boolean:
                return token.Value<bool>();
            case JTokenType.Null:
                return null;
            default:
                return token.ToString();
        }
    }
}
