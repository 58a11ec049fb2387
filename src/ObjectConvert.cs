using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Conversions of loosely typed values (JSON numbers come back as long or double, ids as strings):
/// every reader accepts any numeric, bool or string form and falls back to the default.
/// </summary>
public static class ObjectConvert
{
    // Unit suffixes after K, M, B and T: aa, ab, ... az, ba, ...
    private static readonly string[] _units = { "", "K", "M", "B", "T" };

    public static Dictionary<string, object> toDictionary(this object value, Dictionary<string, object> def = null)
    {
        if (value is Dictionary<string, object> dict)
        {
            return dict;
        }
        if (value is IDictionary other)
        {
            var result = new Dictionary<string, object>();
            foreach (DictionaryEntry entry in other)
            {
                result[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = entry.Value;
            }
            return result;
        }
        return def;
    }

    public static List<object> toList(this object value)
    {
        if (value is List<object> list)
        {
            return list;
        }
        return value is IEnumerable items && !(value is string) ? items.Cast<object>().ToList() : null;
    }

    public static List<T> toList<T>(this IEnumerable<T> source)
    {
        return source == null ? null : new List<T>(source);
    }

    public static double toDouble(this object value, double def = 0)
    {
        switch (value)
        {
            case null:
                return def;
            case double d:
                return d;
            case bool b:
                return b ? 1 : 0;
            case string s:
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed) ? parsed : def;
            case IConvertible c:
                try
                {
                    return c.ToDouble(CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return def;
                }
            default:
                return def;
        }
    }

    public static int toInt(this object value, int def = 0)
    {
        if (value is int i)
        {
            return i;
        }
        double d = toDouble(value, double.NaN);
        return double.IsNaN(d) ? def : (int)d;
    }

    public static float toFloat(this object value, float def = 0)
    {
        double d = toDouble(value, double.NaN);
        return double.IsNaN(d) ? def : (float)d;
    }

    internal static bool toBool(object value, bool def)
    {
        if (value is bool b)
        {
            return b;
        }
        if (value is string s && bool.TryParse(s, out bool parsed))
        {
            return parsed;
        }
        double d = toDouble(value, double.NaN);
        return double.IsNaN(d) ? def : d != 0;
    }

    /// <summary>
    /// An enum gives its name.
    /// </summary>
    public static string toString(this object value, string def = null)
    {
        return value == null ? def : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A Vector2, or {x, y}, or [x, y].
    /// </summary>
    public static Vector2 toVector2(object value)
    {
        switch (value)
        {
            case Vector2 v:
                return v;
            case Dictionary<string, object> d:
                return new Vector2(d.floatValue("x"), d.floatValue("y"));
            case List<object> l when l.Count >= 2:
                return new Vector2(l[0].toFloat(), l[1].toFloat());
            default:
                return Vector2.zero;
        }
    }

    /// <summary>
    /// Null, or a null or empty string.
    /// </summary>
    public static bool isNull(object value)
    {
        return value == null || (value is string s && s.Length == 0);
    }

    /// <summary>
    /// Big numbers with a unit: below 1000 as they are (up to two decimals), then 1.23K, 4.5M,
    /// 6B, 7.89T, 1aa, ... Numeric strings of any length are read as numbers.
    /// </summary>
    public static string toMPString(this object value)
    {
        double number = toDouble(value);
        if (Math.Abs(number) < 1000)
        {
            return number.ToString("0.##", CultureInfo.InvariantCulture);
        }
        int unit = (int)Math.Floor(Math.Log10(Math.Abs(number)) / 3);
        double shown = Math.Floor(number / Math.Pow(1000, unit) * 100) / 100;
        string suffix = unit < _units.Length ? _units[unit] : string.Concat((char)('a' + (unit - _units.Length) / 26 % 26), (char)('a' + (unit - _units.Length) % 26));
        return shown.ToString("0.##", CultureInfo.InvariantCulture) + suffix;
    }

    /// <summary>
    /// Calls a parameterless instance method by name, private ones included.
    /// </summary>
    public static void invokeMethod(this object target, string methodName)
    {
        MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        method?.Invoke(target, null);
    }
}
