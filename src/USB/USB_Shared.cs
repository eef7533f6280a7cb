/*
 * Interfaces for a USB serial driver, which gives its device and its ports, and for a port. A port
 * is opened on a device connection, reads and writes with timeouts in milliseconds, and exposes
 * serial line settings, control lines and buffer purging.
 */
using System.Collections.Generic;
using Android.Hardware.Usb;

namespace GalleDor.USB
{
  public interface IUsbSerialDriver
  {
    UsbDevice getDevice();
    List<IUsbSerialPort> getPorts();
  }

  public interface IUsbSerialPort
  {
    IUsbSerialDriver getDriver();
    int getPortNumber();

    void open(UsbDeviceConnection aConnection);

    void close();

    int read(byte[] aBuffer, int aTimeoutMillis);

    int write(byte[] aBuffer, int aTimeoutMillis);

    void setParameters(int aBaudRate, int aDataBits, int aStopBits, int aParity);

    bool getCD();

    bool getCTS();

    bool getDSR();

    bool getDTR();

    void setDTR(bool aValue);

    bool getRI();

    bool getRTS();

    void setRTS(bool aValue);

    bool purgeHwBuffers(bool aPurgeReadBuffers, bool aPurgeWriteBuffers);

    bool isConnected();
  }
}
