using Android.OS;

namespace GalleDor.ObteVan.OS
{
  public static class FCHardware
  {
    /// <summary>
    /// The device the service runs on, for the record.
    /// </summary>
    public static string Processor()
    {
      return "Processor Hardware=" + Build.Hardware + " Model=" + Build.Model + " Cores=" + System.Environment.ProcessorCount + " SDK=" + (int)Build.VERSION.SdkInt;
    }
  }
}
