using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.JBusAdapter;
using GalleDor.ReadWriteDevice;
using GalleDor.Threads;
using GalleDor.Utilities;

namespace GalleDor.JBusDataSource;

/// <summary>
/// The CAN adapter as a live data source: its USB serial port, read on a background thread and given to the
/// callback as it comes. The CAN bus mode and baud rate are set by adapter messages.
/// </summary>
public class TDirectDataSource : TJBusDataSource
{
    private const string TAG = nameof(TDirectDataSource);
    private const int BufferSize = 512;
    private readonly TReadWriteDeviceInterface fDevice = new TUsbSerialDevice();
    private TFCBackgroundThread fReader;

    public TDirectDataSource(TJBusDataSourceType aDSType, string aDSName, TCANTransceiverState aTransceiverState, TCANBaudRate aBaudRate)
        : base(aDSType, aDSName, aTransceiverState, aBaudRate, TJBusAdapterType.Direct)
    { }

    protected override void ProcessLive(TCallback aCallback)
    {
        if (!fDevice.Open())
        {
            TDebugUtilities.LogRecord(TAG, "No CAN adapter attached");
            return;
        }
        fReader = new TFCBackgroundThread(TAG, aControl => Read(aControl, aCallback));
        fReader.Start();
    }

    private void Read(TFCThreadControl aControl, TCallback aCallback)
    {
        byte[] lBuffer = new byte[BufferSize];
        while (aControl.Continue && !Halt)
        {
            uint lCount = fDevice.Read(lBuffer);
            if (lCount > 0)
            {
                aCallback(TFCByteArray.CopyBuffer(lBuffer, 0, (int)lCount), true);
            }
        }
    }

    public override void Stop()
    {
        base.Stop();
        TFCThreadHelper.Stop(fReader, 0);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposed)
            return;
        disposed = true;
        fDevice.Close();
    }

    protected override bool WriteLive(bool anImmediately, byte[] data)
    {
        return fDevice.Write(data);
    }

    public override void RestartConnection()
    { }

    protected override bool GetIsStreaming() => fDevice.IsConnected();

    protected override void SetCANBaudRate(TCANBaudRate aCANBaudRate)
    {
        WriteLive(true, TDirectAdapter.Configure(CANSilent, aCANBaudRate));
    }

    protected override void SetCANSilent(bool aCANSilent)
    {
        WriteLive(true, TDirectAdapter.Configure(aCANSilent, CANBaudRate));
    }

    public override bool CanAutoDetect() => DSType == TJBusDataSourceType.Live;

    public override bool EnableAutoDetect() => IsStreaming;

    /// <summary>
    /// Gives the adapter the time to tell what the bus carries.
    /// </summary>
    public override void CollectCANBusInformation(int aStabilizeWaitTime)
    {
        TFCThread.Sleep(aStabilizeWaitTime);
    }
}
