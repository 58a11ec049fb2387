using System;

/// <summary>
/// Timestamps in seconds.
/// </summary>
public static class DataTimeConvert
{
    /// <summary>
    /// Seconds since the Unix epoch.
    /// </summary>
    public static double greenwichTimestamp(DateTime time)
    {
        return (time.ToUniversalTime() - DTC.UnixDateTime).TotalSeconds;
    }

    /// <summary>
    /// Whole seconds from origin to time.
    /// </summary>
    public static int greenwichTimestampInt(DateTime time, DateTime origin)
    {
        return (int)(time - origin).TotalSeconds;
    }
}
