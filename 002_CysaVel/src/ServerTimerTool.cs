using System;

/// <summary>
/// Server time in Unix milliseconds: the device's UTC clock plus the offset that CorrectTime takes
/// from each server time stamp (already moved on by half the round trip).
/// </summary>
public static class ServerTimerTool
{
    static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    static long offset;

    /// <summary>
    /// The device's own UTC clock, in Unix milliseconds.
    /// </summary>
    public static long UtcNow
    {
        get { return (long)(DateTime.UtcNow - epoch).TotalMilliseconds; }
    }

    public static long ServerUtcNow
    {
        get { return UtcNow + offset; }
    }

    public static long ServerUtcNowSecond
    {
        get { return ServerUtcNow / 1000; }
    }

    /// <summary>
    /// The server's present time in the local time zone.
    /// </summary>
    public static DateTime CurrentTime
    {
        get { return UtcToDateTime(ServerUtcNow); }
    }

    public static void CorrectTime(long serverUtcMs)
    {
        offset = serverUtcMs - UtcNow;
    }

    /// <summary>
    /// Unix milliseconds as local time.
    /// </summary>
    public static DateTime UtcToDateTime(long utcMs)
    {
        return epoch.AddMilliseconds(utcMs).ToLocalTime();
    }
}
