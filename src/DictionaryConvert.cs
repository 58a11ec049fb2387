/*
 * Extension readers that look up a key and hand the found value to ObjectConvert for the wanted
 * type; every reader goes through tryGet, and its def argument covers a null dictionary, a null
 * key and a missing entry.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Typed reads from loosely typed dictionaries. A null dictionary or a missing key gives the
/// default, so a missing section of a config still builds its object.
/// </summary>
public static class DictionaryConvert
{
    private static bool tryGet<K, V>(IDictionary<K, V> dict, K key, out V value)
    {
        value = default(V);
        // Short-circuits on a null dictionary or key before calling TryGetValue, leaving value at
        // its default.
        return dict != null && key != null && dict.TryGetValue(key, out value);
    }

    public static int intValue<K, V>(this IDictionary<K, V> dict, K key, int def = 0)
    {
        // def is also passed to ObjectConvert, so the same fallback reaches its conversion.
        return tryGet(dict, key, out V value) ? ObjectConvert.toInt(value, def) : def;
    }

    public static float floatValue<K, V>(this IDictionary<K, V> dict, K key, float def = 0)
    {
        return tryGet(dict, key, out V value) ? ObjectConvert.toFloat(value, def) : def;
    }

    public static double doubleValue<K, V>(this IDictionary<K, V> dict, K key, double def = 0)
    {
        return tryGet(dict, key, out V value) ? ObjectConvert.toDouble(value, def) : def;
    }

    public static bool boolValue<K, V>(this IDictionary<K, V> dict, K key, bool def = false)
    {
        return tryGet(dict, key, out V value) ? ObjectConvert.toBool(value, def) : def;
    }

    public static string stringValue<K, V>(this IDictionary<K, V> dict, K key, string def = null)
    {
        return tryGet(dict, key, out V value) ? ObjectConvert.toString(value, def) : def;
    }

    public static Dictionary<string, object> dictionaryValue<K, V>(this IDictionary<K, V> dict, K key, Dictionary<string, object> def = null)
    {
        return tryGet(dict, key, out V value) ? ObjectConvert.toDictionary(value, def) : def;
    }

    public static List<object> listValue<K, V>(this IDictionary<K, V> dict, K key, List<object> def = null)
    {
        // A null from toList falls back to def as well.
        return tryGet(dict, key, out V value) ? ObjectConvert.toList(value) ?? def : def;
    }

    public static V objectValue<K, V>(this IDictionary<K, V> dict, K key, V def)
    {
        // No conversion: a stored null is returned as is, not replaced by def.
        return tryGet(dict, key, out V value) ? value : def;
    }

    public static V[] getValues<K, V>(this IDictionary<K, V> dict)
    {
        // Unlike the readers, these need a non-null dictionary.
        return dict.Values.ToArray();
    }

    public static List<V> getValuesList<K, V>(this IDictionary<K, V> dict)
    {
        return dict.Values.ToList();
    }

    public static bool isEmpty(Dictionary<string, object> dict)
    {
        return dict == null || dict.Count == 0;
    }

    /// <summary>
    /// Copies every entry of source into target, overwriting the keys both have.
    /// </summary>
    public static void addEntriesFromDictionary(Dictionary<string, object> target, Dictionary<string, object> source)
    {
        // source must not be null; values are assigned as references, so nested dictionaries and
        // lists end up shared by both.
        foreach (KeyValuePair<string, object> kv in source)
        {
            target[kv.Key] = kv.Value;
        }
    }
}
