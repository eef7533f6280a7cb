// Stand-in for Android.Hardware.Usb (the Android SDK's android.hardware.usb): the USB service with the one device
// attached, the CAN adapter (its side is UsbCanAdapter), and the members a serial driver calls.
using System.Collections.Generic;

namespace Android.Hardware.Usb
{
    public enum UsbAddressing
    {
        Out = 0,
        XferBulk = 2,
        In = 128,
    }

    public class UsbManager : Java.Lang.Object
    {
        private readonly UsbDevice device;

        internal UsbManager()
        {
            device = new UsbDevice(CanAdapter);
        }

        // Stub-only: the device's side of the CAN adapter, fed by the host.
        public UsbCanAdapter CanAdapter { get; } = new UsbCanAdapter();

        public virtual IDictionary<string, UsbDevice> DeviceList => new Dictionary<string, UsbDevice> { { device.DeviceName, device } };

        public virtual UsbDeviceConnection OpenDevice(UsbDevice device)
        {
            return new UsbDeviceConnection(device.Adapter);
        }
    }

    // The CAN adapter: one interface with a bulk endpoint each way.
    public sealed class UsbDevice : Java.Lang.Object
    {
        private readonly UsbInterface usbInterface = new UsbInterface(
            new UsbEndpoint(UsbAddressing.In, UsbAddressing.XferBulk), new UsbEndpoint(UsbAddressing.Out, UsbAddressing.XferBulk));

        internal UsbDevice(UsbCanAdapter adapter)
        {
            Adapter = adapter;
        }

        internal UsbCanAdapter Adapter { get; }

        public string DeviceName => "/dev/bus/usb/001/002";

        public UsbInterface GetInterface(int index) => usbInterface;
    }

    public class UsbInterface : Java.Lang.Object
    {
        private readonly UsbEndpoint[] endpoints;

        internal UsbInterface(params UsbEndpoint[] endpoints)
        {
            this.endpoints = endpoints;
        }

        public virtual int EndpointCount => endpoints.Length;

        public virtual UsbEndpoint GetEndpoint(int index) => endpoints[index];
    }

    public class UsbEndpoint : Java.Lang.Object
    {
        internal UsbEndpoint(UsbAddressing direction, UsbAddressing type)
        {
            Direction = direction;
            Type = type;
        }

        public virtual UsbAddressing Direction { get; }

        public virtual UsbAddressing Type { get; }
    }

    public class UsbDeviceConnection : Java.Lang.Object
    {
        private readonly UsbCanAdapter adapter;

        internal UsbDeviceConnection(UsbCanAdapter adapter)
        {
            this.adapter = adapter;
            adapter.Open(this);
        }

        public virtual bool ClaimInterface(UsbInterface usbInterface, bool force) => true;

        // Like Android's: the bytes transferred, or -1 when the transfer failed or timed out.
        public virtual int BulkTransfer(UsbEndpoint endpoint, byte[] buffer, int length, int timeout)
        {
            return endpoint.Direction == UsbAddressing.In ? adapter.Read(this, buffer, length, timeout) : adapter.Write(this, buffer, length);
        }

        public virtual void Close()
        {
            adapter.Close(this);
        }
    }
}
