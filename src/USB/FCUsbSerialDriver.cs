using Android.Hardware.Usb;

namespace GalleDor.USB
{
}
