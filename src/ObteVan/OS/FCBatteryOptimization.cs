using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// Asks the user to exempt the service from battery optimization, so that Android does not stop it.
  /// </summary>
  public static class FCBatteryOptimization
  {
    public const int RequestBatteryOptimizationCode = 123;

    /// <summary>
    /// Requests the exemption; false when the app already has it.
    /// </summary>
    public static bool RequestBatteryOptimizationWhiteList(Activity anActivity)
    {
      PowerManager aPowerManager = (PowerManager)anActivity.GetSystemService(Context.PowerService);
      if (aPowerManager == null || aPowerManager.IsIgnoringBatteryOptimizations(anActivity.PackageName))
      {
        return false;
      }
      Intent anIntent = new Intent(Settings.ActionRequestIgnoreBatteryOptimizations);
      anIntent.SetData(Android.Net.Uri.Parse("package:" + anActivity.PackageName));
      anActivity.StartActivityForResult(anIntent, RequestBatteryOptimizationCode);
      return true;
    }
  }
}
