using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.App;
using AndroidX.Core.Content;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// Asks the user for the permissions the service lacks. Background location is asked for on its own,
  /// after the others (EventActivity).
  /// </summary>
  public static class FCPermission
  {
    public const int RequestPermissionsCode = 122;
    private const string BackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";

    public static bool ValidatePermissions(string[] aPermissions, Permission[] aGrantResults)
    {
      return aGrantResults != null && aGrantResults.Length == aPermissions?.Length && aGrantResults.All(aResult => aResult == Permission.Granted);
    }

    public static bool IsPermissionNeeded(Context aContext, string aPermission)
    {
      return ContextCompat.CheckSelfPermission(aContext, aPermission) != Permission.Granted;
    }

    /// <summary>
    /// Requests what is still needed; false when nothing is.
    /// </summary>
    public static bool RequestPermissions(Activity anActivity)
    {
      string[] aNeeded = EsmPermissions.LocationPermissions.Concat(EsmPermissions.NonLocationPermissions).Distinct()
        .Where(aPermission => aPermission != BackgroundLocation && IsPermissionNeeded(anActivity, aPermission)).ToArray();
      if (aNeeded.Length == 0)
      {
        return false;
      }
      ActivityCompat.RequestPermissions(anActivity, aNeeded, RequestPermissionsCode);
      return true;
    }
  }
}
