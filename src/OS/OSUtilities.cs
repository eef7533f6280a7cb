using Android.OS;
using GalleDor.Enumerations;

namespace GalleDor.OS
{
  public static class OSUtilities
  {
    /// <summary>
    /// The device the service runs on: the Samsung SM-T377V tablet, or any other Android device.
    /// </summary>
    public static TPlatformType Platform
    {
      get { return Build.Model == "SM-T377V" ? TPlatformType.SMT377V_Android : TPlatformType.Generic_Android; }
    }
  }
}
