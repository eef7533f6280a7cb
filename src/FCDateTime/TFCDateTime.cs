using System;
using System.Globalization;
using System.Threading;

namespace GalleDor.FCDateTime
{
  /// <summary>
  /// The service's clock. Ticks count milliseconds from a monotonic source (the system's uptime
  /// counter, which does not move when the time of day is changed) plus ClockOffset.
  /// The DateTime members give the device's local time of day.
  /// </summary>
  public static class TFCDateTime
  {
    private const string StandardFormat = "yyyy-MM-dd HH:mm:ss.fff";
    private const long MilliSecondsPerSecond = 1000;
    private const int MinutesPerHour = 60;

    private static long fClockOffset;

    /// <summary>
    /// Milliseconds added to the monotonic counter to give Ticks.
    /// </summary>
    public static long ClockOffset
    {
      get { return Interlocked.Read(ref fClockOffset); }
      set { Interlocked.Exchange(ref fClockOffset, value); }
    }

    public static long TicksPerSecond => MilliSecondsPerSecond;

    public static long TicksPerMilliSecond => 1;

    public static long Ticks => Environment.TickCount64 + ClockOffset;

    public static double Seconds => (double)Ticks / TicksPerSecond;

    public static long Elapsed(long aStartTicks)
    {
      return Ticks - aStartTicks;
    }

    /// <summary>
    /// True when more than aLimit ticks have passed since aStarted.
    /// </summary>
    public static bool Exceeds(long aStarted, long aLimit)
    {
      return Elapsed(aStarted) > aLimit;
    }

    /// <summary>
    /// The rate of aTotal per second since aStartTicks; 0 when no time has passed.
    /// </summary>
    public static double PerSecond(double aTotal, long aStartTicks)
    {
      long lElapsed = Elapsed(aStartTicks);
      if (lElapsed <= 0)
        return 0.0;
      return aTotal * TicksPerSecond / lElapsed;
    }

    /// <summary>
    /// The local time of day.
    /// </summary>
    public static DateTime Now => DateTime.Now;

    /// <summary>
    /// The local time of the system clock, used to stamp recorded incidents.
    /// </summary>
    public static DateTime SystemNow => DateTime.Now;

    /// <summary>
    /// The local time used in file names; it is the clock the file system stamps files with.
    /// </summary>
    public static DateTime FileNow => DateTime.Now;

    public static DateTime MaxValue => DateTime.MaxValue;

    /// <summary>
    /// Minutes since local midnight (0 to 1439).
    /// </summary>
    public static ushort TimeOfDay
    {
      get
      {
        DateTime lNow = Now;
        return (ushort)(lNow.Hour * MinutesPerHour + lNow.Minute);
      }
    }

    /// <summary>
    /// The local day of the week, 0 for Sunday to 6 for Saturday.
    /// </summary>
    public static ushort DayOfWeek => (ushort)Now.DayOfWeek;

    public static string StandardDateTimeFormat()
    {
      return StandardDateTimeFormat(Now);
    }

    public static string StandardDateTimeFormat(DateTime aValue)
    {
      return aValue.ToString(StandardFormat, CultureInfo.InvariantCulture);
    }
  }
}
