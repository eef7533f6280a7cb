/*
 * Holds a data source's connection and traffic statistics: four connection counts, each with a
 * last-event timestamp from TFCDateTime.Ticks, plus four TFCCountStatistics counters for read and
 * write requests and events. Copy creates a new instance and fills it through Load, which copies
 * every field and gives the new instance its own copies of the counters, so a snapshot stays
 * independent. ToBytes and FromBytes lay the fields out in the same fixed order after the base
 * fields, so the two methods must change together. Reset clears everything, while ResetVolatile
 * clears only the traffic counters.
 */
using System.Text;

using GalleDor.Extensions;
using GalleDor.Statistics;
using GalleDor.DataClasses;
using GalleDor.FCDateTime;
using GalleDor.USCulture;

namespace GalleDor.JBusDataSource;

public class TJBusDataSourceStatistics : TFCStatistics
{
    /// <summary>
    /// Sets the size of the buffer that ToBytes fills. The base block, eight long fields and four
    /// counter blocks must all fit inside it.
    /// </summary>
    public const int ByteBufferSize = 264;

    #region Private Members

    private long fConnectCount;
    private long fStallCount;
    private long fResetCount;
    private long fPurgeCount;
    private long fLastConnectTime;
    private long fLastResetTime;
    private long fLastStallTime;
    private long fLastPurgeTime;
    private TFCCountStatistics fReadRequests = new();
    private TFCCountStatistics fWriteRequests = new();
    private TFCCountStatistics fReadEvents = new();
    private TFCCountStatistics fWriteEvents = new();

    #endregion


    public long ConnectCount => fConnectCount;

    public long StallCount => fStallCount;

    public long ResetCount => fResetCount;

    public long PurgeCount => fPurgeCount;

    /// <summary>
    /// Each getter returns a copy, so a caller cannot change the live counter.
    /// </summary>
    public TFCCountStatistics ReadEvents => fReadEvents.Copy();

    public TFCCountStatistics WriteRequests => fWriteRequests.Copy();

    public TFCCountStatistics ReadRequests => fReadRequests.Copy();

    public TFCCountStatistics WriteEvents => fWriteEvents.Copy();

    public long IncrementReadRequests(long aValue) => fReadRequests.Increment(aValue);

    public long IncrementWriteRequests(long aValue) => fWriteRequests.Increment(aValue);

    public long IncrementReadEvents(long aValue) => fReadEvents.Increment(aValue);

    public long IncrementWriteEvents(long aValue) => fWriteEvents.Increment(aValue);

    /// <summary>
    /// Records the time before raising the count and returns the new total. For example, with a
    /// count of 2 it stores the current ticks and returns 3. The other three connection methods
    /// follow the same pattern.
    /// </summary>
    public long IncrementConnectionConnect()
    {
        fLastConnectTime = TFCDateTime.Ticks;
        return ++fConnectCount;
    }

    public long IncrementConnectionStall()
    {
        fLastStallTime = TFCDateTime.Ticks;
        return ++fStallCount;
    }

    public long IncrementConnectionReset()
    {
        fLastResetTime = TFCDateTime.Ticks;
        return ++fResetCount;
    }

    public long IncrementConnectionPurge()
    {
        fLastPurgeTime = TFCDateTime.Ticks;
        return ++fPurgeCount;
    }

    /// <summary>
    /// Builds an empty instance and lets Load copy this one into it. Overriding Load is enough to
    /// extend the copy.
    /// </summary>
    public override TFCStatistics Copy()
    {
        TJBusDataSourceStatistics lStatistics = new();

        lStatistics.Load(this);

        return lStatistics;
    }

    protected override void Load(TFCStatistics aValue)
    {
        // When OkToCopy rejects aValue, nothing is copied and this instance keeps its own values.
        if (OkToCopy(aValue))
        {
            var lValue = (TJBusDataSourceStatistics)aValue;

            base.Load(lValue);

            fConnectCount = lValue.fConnectCount;
            fStallCount = lValue.fStallCount;
            fResetCount = lValue.fResetCount;
            fPurgeCount = lValue.fPurgeCount;

            fLastConnectTime = lValue.fLastConnectTime;
            fLastResetTime = lValue.fLastResetTime;
            fLastStallTime = lValue.fLastStallTime;
            fLastPurgeTime = lValue.fLastPurgeTime;

            // The counters are copied, not shared, so later increments on the source do not change
            // this instance.
            fReadRequests = lValue.fReadRequests.Copy();
            fWriteRequests = lValue.fWriteRequests.Copy();
            fReadEvents = lValue.fReadEvents.Copy();
            fWriteEvents = lValue.fWriteEvents.Copy();
        }
    }

    public override void Reset()
    {
        base.Reset();

        fConnectCount = 0;
        fStallCount = 0;
        fResetCount = 0;
        fPurgeCount = 0;

        fLastConnectTime = 0;
        fLastResetTime = 0;
        fLastStallTime = 0;
        fLastPurgeTime = 0;

        fReadRequests.Reset();
        fWriteRequests.Reset();
        fReadEvents.Reset();
        fWriteEvents.Reset();
    }

    /// <summary>
    /// Connection counts and timestamps survive. Only the four traffic counters and the base
    /// class's volatile state are cleared.
    /// </summary>
    public override void ResetVolatile()
    {
        fReadRequests.Reset();
        fWriteRequests.Reset();
        fReadEvents.Reset();
        fWriteEvents.Reset();

        base.ResetVolatile();
    }

    /// <summary>
    /// Writes counts and counters only. The last-event timestamps are not included in the text.
    /// </summary>
    public override string ToString()
    {
        StringBuilder lStringBuilder = new();

        lStringBuilder.AppendLine("[DataSource]");

        lStringBuilder.Append("Connection Connect=");
        lStringBuilder.Append(USInfo.ToString(fConnectCount));
        lStringBuilder.Append(" Stall=");
        lStringBuilder.Append(USInfo.ToString(fStallCount));
        lStringBuilder.Append(" Reset=");
        lStringBuilder.Append(USInfo.ToString(fResetCount));
        lStringBuilder.Append(" Purge=");
        lStringBuilder.Append(USInfo.ToString(fPurgeCount));
        lStringBuilder.AppendLine();

        lStringBuilder.Append("ReadRequests=[");
        lStringBuilder.Append(fReadRequests.ToString());
        lStringBuilder.AppendLine("]");
        lStringBuilder.Append("WriteRequests=[");
        lStringBuilder.Append(fWriteRequests.ToString());
        lStringBuilder.AppendLine("]");
        lStringBuilder.Append("ReadEvents=[");
        lStringBuilder.Append(fReadEvents.ToString());
        lStringBuilder.AppendLine("]");
        lStringBuilder.Append("WriteEvents=[");
        lStringBuilder.Append(fWriteEvents.ToString());
        lStringBuilder.AppendLine("]");

        return lStringBuilder.ToString();
    }

    /// <summary>
    /// The count order here is Stall, Reset, Connect, Purge, which differs from ToString. FromBytes
    /// must read back in exactly this order. Each Place returns the position after what it wrote,
    /// and the final position is not needed.
    /// </summary>
    public override byte[] ToBytes()
    {
        byte[] lBytes = new byte[ByteBufferSize];
        int lPosition = Place(lBytes, 0, base.ToBytes());

        lPosition = Place(lBytes, lPosition, fStallCount);
        lPosition = Place(lBytes, lPosition, fResetCount);
        lPosition = Place(lBytes, lPosition, fConnectCount);
        lPosition = Place(lBytes, lPosition, fPurgeCount);
        lPosition = Place(lBytes, lPosition, fLastConnectTime);
        lPosition = Place(lBytes, lPosition, fLastResetTime);
        lPosition = Place(lBytes, lPosition, fLastStallTime);
        lPosition = Place(lBytes, lPosition, fLastPurgeTime);
        lPosition = Place(lBytes, lPosition, fReadRequests.ToBytes());
        lPosition = Place(lBytes, lPosition, fWriteRequests.ToBytes());
        lPosition = Place(lBytes, lPosition, fReadEvents.ToBytes());
        Place(lBytes, lPosition, fWriteEvents.ToBytes());

        return lBytes;
    }

    /// <summary>
    /// Returns the position just after the last counter, so a caller can keep parsing the same
    /// buffer from there.
    /// </summary>
    public override int FromBytes(byte[] aBuffer, int aPosition)
    {
        int lPosition = base.FromBytes(aBuffer, aPosition);

        lPosition = Extract(aBuffer, lPosition, ref fStallCount);
        lPosition = Extract(aBuffer, lPosition, ref fResetCount);
        lPosition = Extract(aBuffer, lPosition, ref fConnectCount);
        lPosition = Extract(aBuffer, lPosition, ref fPurgeCount);
        lPosition = Extract(aBuffer, lPosition, ref fLastConnectTime);
        lPosition = Extract(aBuffer, lPosition, ref fLastResetTime);
        lPosition = Extract(aBuffer, lPosition, ref fLastStallTime);
        lPosition = Extract(aBuffer, lPosition, ref fLastPurgeTime);
        lPosition = fReadRequests.FromBytes(aBuffer, lPosition);
        lPosition = fWriteRequests.FromBytes(aBuffer, lPosition);
        lPosition = fReadEvents.FromBytes(aBuffer, lPosition);
        return fWriteEvents.FromBytes(aBuffer, lPosition);
    }

    /// <summary>
    /// Builds a new object on every read, so each result is a separate snapshot of the current
    /// counts and times.
    /// </summary>
    public TConnectionQuality ConnectionQuality => new()
    {
        StartTime = StartTime,
        ConnectCount = fConnectCount,
        StallCount = fStallCount,
        ResetCount = fResetCount,
        PurgeCount = fPurgeCount,
        LastConnectTime = fLastConnectTime,
        LastStallTime = fLastStallTime,
        LastResetTime = fLastResetTime,
        LastPurgeTime = fLastPurgeTime
    };
}
