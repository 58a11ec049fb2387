/*
 * Turns second counts into short text through three shared formatters, computing each string once
 * and keeping it in a static cache that all instances share. GetFormatString picks the clock or
 * the unit path by type; Clear empties the cache for every formatter.
 */
using System.Collections.Generic;

/// <summary>
/// Durations in seconds as text. Normal shows the two largest units ("1h5m", "2m30s", "45s");
/// Clock shows digits up to its largest unit ("05:07", "01:05:07"). Formatted strings are cached
/// until Clear.
/// </summary>
public class DateTimeFormatter
{
    public static readonly DateTimeFormatter Default = new DateTimeFormatter(DateTimeFormatType.Normal, DateTimeFormatMaxUnit.Auto);
    public static readonly DateTimeFormatter ClockMinute = new DateTimeFormatter(DateTimeFormatType.Clock, DateTimeFormatMaxUnit.Minute);
    public static readonly DateTimeFormatter ClockHour = new DateTimeFormatter(DateTimeFormatType.Clock, DateTimeFormatMaxUnit.Hour);

    /// <summary>
    /// Grows by one entry per distinct type, max unit and seconds until Clear is called.
    /// </summary>
    private static readonly Dictionary<string, string> _cache = new Dictionary<string, string>();
    private static readonly int[] _unitSeconds = { 604800, 86400, 3600, 60, 1 };
    private static readonly string[] _unitNames = { "w", "d", "h", "m", "s" };

    private readonly DateTimeFormatType _type;
    private readonly DateTimeFormatMaxUnit _maxUnit;

    public DateTimeFormatter(DateTimeFormatType type, DateTimeFormatMaxUnit maxUnit)
    {
        _type = type;
        _maxUnit = maxUnit;
    }

    public static void Clear()
    {
        _cache.Clear();
    }

    public string GetFormatString(int seconds)
    {
        string key = (int)_type + "/" + (int)_maxUnit + "/" + seconds;
        if (!_cache.TryGetValue(key, out string text))
        {
            text = _type == DateTimeFormatType.Clock ? clock(seconds) : normal(seconds);
            _cache[key] = text;
        }
        return text;
    }

    private string clock(int seconds)
    {
        int hours = seconds / 3600;
        // Total minutes, not minutes within the hour: in Minute mode 3725 seconds gives "62:05".
        int minutes = seconds / 60;
        int rest = seconds % 60;
        // Auto switches to three fields only from one hour up: 3725 gives "01:02:05", 65 gives
        // "01:05".
        if (_maxUnit == DateTimeFormatMaxUnit.Hour || (_maxUnit == DateTimeFormatMaxUnit.Auto && hours > 0))
        {
            return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes % 60, rest);
        }
        return string.Format("{0:00}:{1:00}", minutes, rest);
    }

    /// <summary>
    /// The largest unit with a count, and the next one when it has a count too.
    /// </summary>
    private string normal(int seconds)
    {
        int i = _maxUnit == DateTimeFormatMaxUnit.Auto ? 0 : (int)_maxUnit - 1;
        // Moves down to the first unit the value reaches, stopping at seconds, so 0 gives "0s";
        // 3725 stops at hours.
        while (i < _unitSeconds.Length - 1 && seconds < _unitSeconds[i])
        {
            i++;
        }
        string text = seconds / _unitSeconds[i] + _unitNames[i];
        // The count of the next smaller unit inside the remainder: 3725 % 3600 = 125, 125 / 60 =
        // 2, giving "1h2m".
        int rest = i + 1 < _unitSeconds.Length ? seconds % _unitSeconds[i] / _unitSeconds[i + 1] : 0;
        if (rest > 0)
        {
            text += (_type == DateTimeFormatType.Space ? " " : string.Empty) + rest + _unitNames[i + 1];
        }
        return text;
    }
}
