using Android.OS;

namespace GalleDor.ObteVan.OS
{
  public static class SdkVersion
  {
    /// <summary>
    /// Android 14 (API 34) or later, where a service needs only the minimum permissions to start.
    /// </summary>
    public static bool IsApi34() => Build.VERSION.SdkInt >= BuildVersionCodes.UpsideDownCake;
  }
}
