/*
 * Counts multi-packet message work on top of the TFCStatistics base: sessions started, completed
 * and aborted, and data packets taken. Counters are raised through the base's Increment, copied by
 * Load, summed by Combine, and serialized after the base's own bytes. ToBytes and FromBytes must
 * keep the same field order.
 */
using System.Text;
using GalleDor.Statistics;
using GalleDor.USCulture;

namespace GalleDor.MPManager
{
  /// <summary>
  /// Multi-packet messages: how many were started, completed and aborted, and the data packets taken into them.
  /// </summary>
  public class TMPManagerStatistics : TFCStatistics
  {
    private long fStarted;
    private long fCompleted;
    private long fAborted;
    private long fPackets;

    public long IncrementStarted() => Increment(ref fStarted, 1);

    public long IncrementCompleted() => Increment(ref fCompleted, 1);

    public long IncrementAborted() => Increment(ref fAborted, 1);

    public long IncrementPackets() => Increment(ref fPackets, 1);

    public override void Reset()
    {
      fStarted = 0;
      fCompleted = 0;
      fAborted = 0;
      fPackets = 0;
      base.Reset();
    }

    /// <summary>
    /// The copy is returned as the base type, so callers cast it back to TMPManagerStatistics.
    /// </summary>
    public override TFCStatistics Copy()
    {
      TMPManagerStatistics lResult = new TMPManagerStatistics();

      lResult.Load(this);
      return lResult;
    }

    protected override void Load(TFCStatistics aValue)
    {
      // When OkToCopy rejects aValue, nothing is copied, including the base fields.
      if (OkToCopy(aValue))
      {
        TMPManagerStatistics lStatistics = (TMPManagerStatistics)aValue;

        base.Load(lStatistics);
        fStarted = lStatistics.fStarted;
        fCompleted = lStatistics.fCompleted;
        fAborted = lStatistics.fAborted;
        fPackets = lStatistics.fPackets;
      }
    }

    /// <summary>
    /// Adds only the four counters; aValue's base-class state is not merged, and aValue itself is
    /// left unchanged.
    /// </summary>
    public void Combine(TMPManagerStatistics aValue)
    {
      fStarted += aValue.fStarted;
      fCompleted += aValue.fCompleted;
      fAborted += aValue.fAborted;
      fPackets += aValue.fPackets;
    }

    public override string ToString()
    {
      StringBuilder lResult = new StringBuilder();

      // The two appends make one line of the form "[MultiPacket] Started=… Completed=… Aborted=…
      // Packets=…", followed by a line end, with counts formatted by USInfo.
      lResult.Append($"[MultiPacket] Started={USInfo.ToString(fStarted)} Completed={USInfo.ToString(fCompleted)}");
      lResult.AppendLine($" Aborted={USInfo.ToString(fAborted)} Packets={USInfo.ToString(fPackets)}");
      return lResult.ToString();
    }

    public override byte[] ToBytes()
    {
      byte[] lBase = base.ToBytes();
      // Room for the base bytes plus four 8-byte counters, which take 32 bytes.
      byte[] lResult = new byte[lBase.Length + 4 * sizeof(long)];
      // Each Place returns the position just after what it wrote, which chains Started, Completed,
      // Aborted and Packets in that order.
      int lPosition = Place(lResult, 0, lBase);
      lPosition = Place(lResult, lPosition, fStarted);
      lPosition = Place(lResult, lPosition, fCompleted);
      lPosition = Place(lResult, lPosition, fAborted);
      Place(lResult, lPosition, fPackets);
      return lResult;
    }

    public override int FromBytes(byte[] aBuffer, int aPosition)
    {
      // Base fields are read first, then the counters in the order ToBytes wrote them; the result
      // is the position just past fPackets.
      int lPosition = base.FromBytes(aBuffer, aPosition);

      lPosition = Extract(aBuffer, lPosition, ref fStarted);
      lPosition = Extract(aBuffer, lPosition, ref fCompleted);
      lPosition = Extract(aBuffer, lPosition, ref fAborted);
      return Extract(aBuffer, lPosition, ref fPackets);
    }
  }
}
