// Stand-in for Android.Hardware.Usb (the Android SDK's android.hardware.usb): the service only names these types.
namespace Android.Hardware.Usb
{
    public sealed class UsbDevice : Java.Lang.Object, Android.OS.IParcelable
    {
    }

    public class UsbDeviceConnection : Java.Lang.Object
    {
    }
}
