using Android.Hardware.Usb;

namespace GalleDor.USB
{
  /// <summary>
  /// The serial driver of a USB device that carries its serial data on the bulk endpoints of its first
  /// interface, as the CAN adapter does: one port.
  /// </summary>
  public class FCUsbSerialDriver : IUsbSerialDriver
  {
    private readonly UsbDevice fDevice;
    private readonly List<IUsbSerialPort> fPorts;

    public FCUsbSerialDriver(UsbDevice aDevice)
    {
      fDevice = aDevice;
      // There is exactly one port, number 0.
      fPorts = new List<IUsbSerialPort> { new FCUsbSerialPort(this, 0) };
    }

    public UsbDevice getDevice() => fDevice;

    public List<IUsbSerialPort> getPorts() => fPorts;
  }

  /// <summary>
  /// The port: reads and writes are bulk transfers. The data goes over USB as it is, so the serial line's
  /// parameters and control lines mean nothing to it.
  /// </summary>
  public class FCUsbSerialPort : IUsbSerialPort
  {
    private readonly FCUsbSerialDriver fDriver;
    private readonly int fPortNumber;
    private UsbDeviceConnection fConnection;
    private UsbEndpoint fReadEndpoint;
    private UsbEndpoint fWriteEndpoint;

    public FCUsbSerialPort(FCUsbSerialDriver aDriver, int aPortNumber)
    {
      fDriver = aDriver;
      fPortNumber = aPortNumber;
    }

    public IUsbSerialDriver getDriver() => fDriver;

    public int getPortNumber() => fPortNumber;

    public void open(UsbDeviceConnection aConnection)
    {
      // Only interface 0 is used.
      UsbInterface lInterface = fDriver.getDevice().GetInterface(0);
      // With force set to true, the interface is claimed even from a kernel driver that holds it.
      aConnection.ClaimInterface(lInterface, true);
      // The last bulk endpoint found in each direction wins.
      for (int i = 0; i < lInterface.EndpointCount; i++)
      {
        UsbEndpoint lEndpoint = lInterface.GetEndpoint(i);
        if (lEndpoint.Type == UsbAddressing.XferBulk)
        {
          if (lEndpoint.Direction == UsbAddressing.In)
            fReadEndpoint = lEndpoint;
          else
            fWriteEndpoint = lEndpoint;
        }
      }
      // Stored only after the endpoints are set, so isConnected stays false until then.
      fConnection = aConnection;
    }

    public void close()
    {
      // Closing twice does nothing the second time.
      fConnection?.Close();
      fConnection = null;
    }

    /// <summary>
    /// The bytes read into aBuffer, 0 when none came within aTimeoutMillis.
    /// </summary>
    public int read(byte[] aBuffer, int aTimeoutMillis)
    {
      // Copied to a local, so a concurrent close cannot set it to null between the check and the
      // transfer.
      UsbDeviceConnection lConnection = fConnection;
      // BulkTransfer returns a negative value on failure or timeout; Math.Max turns that into 0,
      // so a failure looks the same as no data.
      return lConnection == null ? 0 : Math.Max(lConnection.BulkTransfer(fReadEndpoint, aBuffer, aBuffer.Length, aTimeoutMillis), 0);
    }

    /// <summary>
    /// The bytes written, -1 when the transfer failed.
    /// </summary>
    public int write(byte[] aBuffer, int aTimeoutMillis)
    {
      UsbDeviceConnection lConnection = fConnection;
      // A negative result from BulkTransfer is passed through, and -1 is returned when the port is
      // closed.
      return lConnection == null ? -1 : lConnection.BulkTransfer(fWriteEndpoint, aBuffer, aBuffer.Length, aTimeoutMillis);
    }

    /// <summary>
    /// Does nothing, so any serial settings are accepted.
    /// </summary>
    public void setParameters(int aBaudRate, int aDataBits, int aStopBits, int aParity)
    {
    }

    /// <summary>
    /// The control lines always read false.
    /// </summary>
    public bool getCD() => false;

    public bool getCTS() => false;

    public bool getDSR() => false;

    public bool getDTR() => false;

    public void setDTR(bool aValue)
    {
    }

    public bool getRI() => false;

    public bool getRTS() => false;

    public void setRTS(bool aValue)
    {
    }

    /// <summary>
    /// Always false, and nothing is purged.
    /// </summary>
    public bool purgeHwBuffers(bool aPurgeReadBuffers, bool aPurgeWriteBuffers) => false;

    public bool isConnected() => fConnection != null;
  }
}
