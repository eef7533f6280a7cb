/*
 * Opens the first USB device the USB service lists, using its first serial port, and exposes reads
 * and writes with 100 ms timeouts. Before Open succeeds, every call returns 0 or false.
 */
using Android.Content;
using Android.Hardware.Usb;
using GalleDor.USB;

namespace GalleDor.ReadWriteDevice
{
  /// <summary>
  /// The serial port of the first USB device attached (the CAN adapter) as a read/write device: a read waits up to
  /// ReadTimeout milliseconds for bytes.
  /// </summary>
  public class TUsbSerialDevice : TReadWriteDeviceInterface
  {
    private const int ReadTimeout = 100;
    private const int WriteTimeout = 100;
    private IUsbSerialPort fPort;

    public bool Open()
    {
      UsbManager lManager = (UsbManager)Android.App.Application.Context.GetSystemService(Context.UsbService);
      // If there is no USB service or no attached device, Open returns false and leaves the port
      // unset.
      UsbDevice lDevice = lManager?.DeviceList.Values.FirstOrDefault();
      if (lDevice == null)
      {
        return false;
      }
      IUsbSerialPort lPort = new FCUsbSerialDriver(lDevice).getPorts()[0];
      lPort.open(lManager.OpenDevice(lDevice));
      fPort = lPort;
      return true;
    }

    public void Close()
    {
      fPort?.close();
    }

    public uint Read(byte[] aBuffer)
    {
      return (fPort == null) ? 0 : (uint)fPort.read(aBuffer, ReadTimeout);
    }

    public bool Write(byte[] aBuffer)
    {
      // A write counts as done only when the port reports the whole buffer written.
      return (fPort != null) && (fPort.write(aBuffer, WriteTimeout) == aBuffer.Length);
    }

    public bool IsConnected()
    {
      return (fPort != null) && fPort.isConnected();
    }

    public uint Purge()
    {
      byte[] lBuffer = new byte[256];
      uint lCount = 0;
      int lRead;
      // Reads with a zero timeout until one returns nothing, and returns how many bytes were
      // discarded.
      while ((fPort != null) && ((lRead = fPort.read(lBuffer, 0)) > 0))
      {
        lCount += (uint)lRead;
      }
      return lCount;
    }
  }
}
