/*
 * A counter statistic built on TFCStatistics. Increment adds to the total atomically. Reset clears
 * both the start time and the total. ToBytes appends the total's 8 little-endian bytes after the
 * base's start-time bytes, and FromBytes reads them back in that same order.
 */
using System.Threading;

using GalleDor.FCDateTime;
using GalleDor.USCulture;

namespace GalleDor.Statistics
{
  /// <summary>
  /// A running total and its rate per second since collection started.
  /// </summary>
  public class TFCCountStatistics : TFCStatistics
  {
    private long fTotal;

    public long Increment(long aValue)
    {
      return Increment(ref fTotal, aValue);
    }

    public override void Reset()
    {
      base.Reset();
      Interlocked.Exchange(ref fTotal, 0);
    }

    public override TFCCountStatistics Copy()
    {
      TFCCountStatistics lResult = new TFCCountStatistics();
      lResult.Load(this);
      return lResult;
    }

    protected override void Load(TFCStatistics aValue)
    {
      if (OkToCopy(aValue))
      {
        base.Load(aValue);
        // The source's total is read with Interlocked so that a 64 bit value being incremented on
        // another thread is not read half-written.
        fTotal = Interlocked.Read(ref ((TFCCountStatistics)aValue).fTotal);
      }
    }

    public override byte[] ToBytes()
    {
      byte[] lBase = base.ToBytes();
      byte[] lBytes = new byte[lBase.Length + sizeof(long)];
      // The base writes 8 bytes of start time, so the total lands at positions 8 to 15 of a 16
      // byte array.
      int lPosition = Place(lBytes, 0, lBase);
      Place(lBytes, lPosition, Interlocked.Read(ref fTotal));
      return lBytes;
    }

    public override int FromBytes(byte[] aBuffer, int aPosition)
    {
      int lPosition = base.FromBytes(aBuffer, aPosition);
      return Extract(aBuffer, lPosition, ref fTotal);
    }

    public override string ToString()
    {
      long lTotal = Interlocked.Read(ref fTotal);
      // The rate is the total over the time since StartTime, shown with two decimals.
      return "Total=" + USInfo.ToString(lTotal) + " PerSecond=" + USInfo.ToString(TFCDateTime.PerSecond(lTotal, StartTime), "F2");
    }
  }
}
