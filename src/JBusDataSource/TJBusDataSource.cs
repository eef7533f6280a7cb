/*
 * Provides the base for a JBus data source that either streams live adapter traffic through
 * subclass hooks or replays a recorded file, passing the bytes to a TCallback. Start and the two
 * write methods branch on DSType: Live goes to the abstract ProcessLive and WriteLive, and
 * Recorded goes to ProcessRecorded and WriteRecorded. The constructor clears Halt, and Stop sets
 * it again, which ends the recorded read loop. One shared statistics object counts requests,
 * events and connection changes, and callers only ever receive copies of it. TDefaultDataSource
 * fills every hook with a no-op or a fixed answer.
 */
using System;
using System.Collections.Concurrent;
using System.IO;

using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.Extensions;
using GalleDor.Utilities;

namespace GalleDor.JBusDataSource;

public abstract class TJBusDataSource : IDisposable
{
    #region DSCallbacks

    /// <summary>
    /// ProcessRecorded always passes true for processNow.
    /// </summary>
    public delegate void TCallback(byte[] bytes, bool processNow);

    #endregion

    #region private members

    private const string TAG = "TJBusDataSource";
    /// <summary>
    /// The Increment and Connection methods below write to this single instance, while the
    /// Statistics property hands out snapshots of it.
    /// </summary>
    private TJBusDataSourceStatistics fStatistics = new();

    private TJBusDataSourceType fDSType;
    private string fDSName;
    private TJBusAdapterType fAdapterType;

    protected TConnectionState fConnectionState;

    //------ CAN Support
    private volatile TCANBaudRate fCANBaudRate;

    /// <summary>
    /// Stays true until the constructor finishes. Stop sets it back, and the recorded loop checks
    /// it only before each read.
    /// </summary>
    private bool fHalt = true;
    private TCANTransceiverState fCANTransceiverState;
    /// <summary>
    /// Keeps this text until a caller stores real delays through the PacketQueueDelays setter.
    /// </summary>
    private string fPacketQueueDelays = "Not Implemented for this Data Source";
    private readonly object fPacketQueueDelaysLock = new();

    // If the CAN state has changed this flag can be set if we need to 
    // use Control Setup and Data onthe next read / write.
    protected volatile bool fInitializationRequired = false;

    protected bool disposed = false;

    #endregion

    #region public properties

    /// <summary>
    /// The cast holds because TJBusDataSourceStatistics.Copy builds a TJBusDataSourceStatistics.
    /// Changing the returned copy does not affect the live counters.
    /// </summary>
    public TJBusDataSourceStatistics Statistics => (TJBusDataSourceStatistics)fStatistics.Copy();

    public bool Halt => fHalt;

    public TJBusDataSourceType DSType => fDSType;
    public string DSName => fDSName;

    public TJBusAdapterType AdapterType => fAdapterType;

    public string PacketQueueDelays
    {
        get
        {
            // This property can be written from another thread that is
            // how another data source provides the PacketQueueDelays.
            lock (fPacketQueueDelaysLock)
            {
                return fPacketQueueDelays;
            }
        }
        set
        {
            // This property can be written from another thread that is
            // how another data source provides the PacketQueueDelays.
            lock (fPacketQueueDelaysLock)
            {
                fPacketQueueDelays = value;
            }
        }
    }

    public TCANTransceiverState CANTransceiverState
    {
        get => fCANTransceiverState;
        set
        {
            // The initialization flag is raised only when the state really changes, so assigning
            // the current state again leaves the flag as it was.
            if (fCANTransceiverState != value)
            {
                fCANTransceiverState = value;
                fInitializationRequired = true;
            }
        }
    }

    public bool InitializationRequired
    {
        get => fInitializationRequired;
        // The OR-assignment lets the public setter raise the flag but never clear it: if the flag
        // is true, setting false leaves it true. Only subclasses, through the protected field, can
        // reset it.
        set => fInitializationRequired |= value;
    }

    #endregion

    /// <summary>
    /// Stores the configuration without calling SetCANBaudRate or SetCANSilent, so no device hook
    /// runs during construction. Halt is cleared last.
    /// </summary>
    protected TJBusDataSource(TJBusDataSourceType aDSType, string aDSName, TCANTransceiverState aCANTransceiverState,
        TCANBaudRate aCANBaudRate, TJBusAdapterType anAdapterType)
    {
        TDebugUtilities.Log(
            TAG,
            $"{aDSType} {aDSName} {aCANTransceiverState} {aCANBaudRate}");

        fDSType = aDSType;
        fDSName = aDSName;
        fAdapterType = anAdapterType;
        fCANBaudRate = aCANBaudRate;
        fCANTransceiverState = aCANTransceiverState;

        fHalt = false;
    }

    /// <summary>
    /// After Dispose(true) runs, SuppressFinalize stops the finalizer from calling Dispose(false) a
    /// second time.
    /// </summary>
    public void Dispose()
    {
        TRecorder.RecordEventValue("TJBusDataSource Dispose called.");

        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// This runs only when Dispose was never called. Passing false tells overrides that managed
    /// objects must not be touched.
    /// </summary>
    ~TJBusDataSource()
    {
        TRecorder.RecordEventValue("TJBusDataSource Destructor called");
        Dispose(false);
    }

    protected abstract void Dispose(bool disposing);

    public virtual void Stop()
    {
        fHalt = true;
    }

    /// <summary>
    /// Any DSType other than Live or Recorded does nothing. For a Recorded source the call blocks
    /// until the file ends or Stop is called.
    /// </summary>
    public void Start(TCallback aCallback)
    {
        switch (DSType)
        {
            case TJBusDataSourceType.Live:
                ProcessLive(aCallback);
                break;
            case TJBusDataSourceType.Recorded:
                ProcessRecorded(aCallback);
                break;
        }
    }

    protected abstract void ProcessLive(TCallback aCallback);

    /// <summary>
    /// Write and WriteImmediate differ only in the flag passed to WriteLive. A recorded source
    /// ignores that flag, and an unknown DSType returns false.
    /// </summary>
    public bool Write(byte[] data)
    {
        return DSType switch
        {
            TJBusDataSourceType.Live => WriteLive(false, data),
            TJBusDataSourceType.Recorded => WriteRecorded(data),
            _ => false
        };
    }

    public bool WriteImmediate(byte[] data)
    {
        return DSType switch
        {
            TJBusDataSourceType.Live => WriteLive(true, data),
            TJBusDataSourceType.Recorded => WriteRecorded(data),
            _ => false
        };
    }

    protected abstract bool WriteLive(bool anImmediately, byte[] data);

    /// <summary>
    /// Treats DSName as a file path and reads it in 500-byte chunks until end of file or Halt. For
    /// example, a 1,234-byte file gives packets of 500, 500 and 234 bytes, and then Read returns 0
    /// and the loop ends. A null callback means the file is never opened.
    /// </summary>
    protected virtual void ProcessRecorded(TCallback aCallback)
    {
        if (aCallback != null)
        {
            using FileStream lStream = File.OpenRead(DSName);

            if (lStream != null)
            {
                byte[] lBytes = new byte[500];

                while (!Halt)
                {
                    int lBytesRead = lStream.Read(lBytes, 0, 500);

                    if (lBytesRead <= 0)
                        break;

                    // The next Read reuses lBytes, so the callback receives the result of
                    // CopyBuffer over only the first lBytesRead bytes instead of the buffer
                    // itself.
                    byte[] lPacket = TFCByteArray.CopyBuffer(lBytes, 0, lBytesRead);

                    aCallback(lPacket, true);
                }
            }
        }
    }

    /// <summary>
    /// Data written to a recorded source is dropped and still reported as success.
    /// </summary>
    protected virtual bool WriteRecorded(byte[] data)
    {
        return true;
    }

    /// <summary>
    /// These four pass through to the shared statistics and return what its counters return.
    /// </summary>
    public long IncrementReadRequests(long aValue) => fStatistics.IncrementReadRequests(aValue);

    public long IncrementWriteRequests(long aValue) => fStatistics.IncrementWriteRequests(aValue);

    public long IncrementReadEvents(long aValue) => fStatistics.IncrementReadEvents(aValue);

    public long IncrementWriteEvents(long aValue) => fStatistics.IncrementWriteEvents(aValue);

    /// <summary>
    /// Clears the counts, the last-event timestamps and the four traffic counters.
    /// </summary>
    protected void ResetStatistics()
    {
        TRecorder.RecordEventValue("Resetting Data Source Statistics");

        fStatistics.Reset();
    }

    /// <summary>
    /// Each connection event raises its count and records the current tick time as the time of the
    /// last such event.
    /// </summary>
    public void ConnectionConnected() => fStatistics.IncrementConnectionConnect();

    public void ConnectionStalled() => fStatistics.IncrementConnectionStall();

    public void ConnectionReset() => fStatistics.IncrementConnectionReset();

    public void ConnectionPurge() => fStatistics.IncrementConnectionPurge();

    public TConnectionState ConnectionState => fConnectionState;

    public TConnectionQuality ConnectionQuality() => fStatistics.ConnectionQuality;

    public abstract void RestartConnection();

    public bool IsStreaming => GetIsStreaming();

    protected abstract bool GetIsStreaming();

    #region CAN Support

    /// <summary>
    /// Worked out from the transceiver state each time it is read. The base class never calls
    /// SetCANSilent.
    /// </summary>
    public bool CANSilent => fCANTransceiverState == TCANTransceiverState.Silent;

    protected abstract void SetCANSilent(bool aCANSilent);

    public TCANBaudRate CANBaudRate
    {
        get => fCANBaudRate;
        set => InternalSetCANBaudRate(value);
    }

    /// <summary>
    /// The field is stored before the subclass hook runs, so the CANBaudRate getter already returns
    /// the new rate inside SetCANBaudRate.
    /// </summary>
    private void InternalSetCANBaudRate(TCANBaudRate aCANBaudRate)
    {
        fCANBaudRate = aCANBaudRate;
        SetCANBaudRate(aCANBaudRate);
    }

    protected abstract void SetCANBaudRate(TCANBaudRate aCANBaudRate);

    #endregion

    #region Device Detection

    public abstract bool CanAutoDetect();

    public abstract bool EnableAutoDetect();

    public abstract void CollectCANBusInformation(int aStabilizeWaitTime);

    #endregion
}

/// <summary>
/// Defines a default Data Source.
/// </summary>
public class TDefaultDataSource : TJBusDataSource
{
    /// <summary>
    /// Always starts at TCANBaudRate.BRDefault, because this source has no rate to choose.
    /// </summary>
    public TDefaultDataSource(TJBusDataSourceType aDSType, string aDSName, TCANTransceiverState aCANTransceiverState,
        TJBusAdapterType anAdapterType) :
        base(aDSType, aDSName, aCANTransceiverState, TCANBaudRate.BRDefault, anAdapterType)
    {
    }

    /// <summary>
    /// The disposed flag makes any later call do nothing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposed)
            return;

        disposed = true;
    }

    protected override void ProcessLive(TCallback aCallback) { }

    /// <summary>
    /// Overriding this with an empty body means Start never opens DSName as a file, even for a
    /// Recorded type.
    /// </summary>
    protected override void ProcessRecorded(TCallback aCallback) { }

    protected override bool WriteLive(bool anImmediately, byte[] data) => true;

    public override void RestartConnection() { }

    /// <summary>
    /// Always reports that it is streaming, and WriteLive always succeeds, so callers never see
    /// this source fail.
    /// </summary>
    protected override bool GetIsStreaming() => true;
    protected override void SetCANBaudRate(TCANBaudRate aCANBaudRate) { }

    protected override void SetCANSilent(bool aCANSilent) { }

    #region Device Detection

    public override bool CanAutoDetect() => false;

    public override bool EnableAutoDetect() => false;

    public override void CollectCANBusInformation(int aStabilizeWaitTime) { }

    #endregion
}
