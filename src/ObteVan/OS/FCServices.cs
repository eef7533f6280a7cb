using Android.Content;

namespace GalleDor.ObteVan.OS
{
  public static class FCServices
  {
    private const string IBBProbeManagerPackage = "com.fc.ibb.ibbservice";

    /// <summary>
    /// Starts the IBB probe manager's service with the intent; false when the probe manager is not installed.
    /// </summary>
    public static bool SendIBBProbeManager(Intent anIntent)
    {
      anIntent.SetPackage(IBBProbeManagerPackage);
      return Android.App.Application.Context.StartService(anIntent) != null;
    }
  }
}
