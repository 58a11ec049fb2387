/*
 * Holds small double-precision helpers that call System.Math, the Unix epoch in UTC and the day
 * length in seconds.
 */
using System;

/// <summary>
/// Mathf for doubles.
/// </summary>
public static class Mathd
{
    public static double Max(double a, double b)
    {
        return Math.Max(a, b);
    }

    public static double Pow(double f, double p)
    {
        return Math.Pow(f, p);
    }

    public static double Ceil(double f)
    {
        // Rounds toward positive infinity: 2.1 gives 3, -2.1 gives -2.
        return Math.Ceiling(f);
    }
}

/// <summary>
/// Date and time constants.
/// </summary>
public static class DTC
{
    public static readonly DateTime UnixDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
}

public static class TimeConfig
{
    public const int SECONDS_OF_DAY = 86400;
}
