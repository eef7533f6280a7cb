/*
 * Checks which Android permissions the app holds, in three groups, and remembers in shared
 * preferences whether the user has already been asked. A group's check passes only when every
 * permission in it is granted.
 */
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.Content;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// The permissions the service runs with: the minimum it needs (location for GPS), location in the
  /// background, and the others (bluetooth for the probes, notifications for the foreground service).
  /// </summary>
  public static class EsmPermissions
  {
    private const string PreferencesKey = "com.fc.vee.permissions";
    private const string HasBeenPromptedKey = "hasBeenPrompted";

    /// <summary>
    /// Both minimum permissions are also in LocationPermissions, so HasLocationPermissions being
    /// true implies HasMinimumPermissions is true.
    /// </summary>
    public static readonly string[] MinimumPermissions = { "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_COARSE_LOCATION" };
    public static readonly string[] LocationPermissions = { "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_COARSE_LOCATION", "android.permission.ACCESS_BACKGROUND_LOCATION" };
    public static readonly string[] NonLocationPermissions = { "android.permission.BLUETOOTH_CONNECT", "android.permission.BLUETOOTH_SCAN", "android.permission.POST_NOTIFICATIONS" };

    private static bool HasPermissions(Context aContext, string[] aPermissions)
    {
      return aPermissions.All(aPermission => ContextCompat.CheckSelfPermission(aContext, aPermission) == Permission.Granted);
    }

    public static bool HasMinimumPermissions(Context aContext) => HasPermissions(aContext, MinimumPermissions);

    public static bool HasLocationPermissions(Context aContext) => HasPermissions(aContext, LocationPermissions);

    public static bool HasNonLocationPermissions(Context aContext) => HasPermissions(aContext, NonLocationPermissions);

    /// <summary>
    /// True only when all six permissions of the location and non-location groups are granted,
    /// background location included.
    /// </summary>
    public static bool HasAllPermissions(Context aContext) => HasLocationPermissions(aContext) && HasNonLocationPermissions(aContext);

    /// <summary>
    /// Uses the application context rather than a passed one, so callers need no Context to read or
    /// set the flag.
    /// </summary>
    private static ISharedPreferences Preferences() => Android.App.Application.Context.GetSharedPreferences(PreferencesKey, FileCreationMode.Private);

    public static bool GetHasBeenPrompted()
    {
      // The flag is stored as a string; a missing key gives null, which fails TryParse and reads
      // as false.
      return bool.TryParse(Preferences().GetString(HasBeenPromptedKey, null), out bool aValue) && aValue;
    }

    public static void SetHasBeenPrompted()
    {
      // Writes "True" and commits synchronously, so the flag is on disk when the call returns.
      Preferences().Edit().PutString(HasBeenPromptedKey, true.ToString()).Commit();
    }
  }
}
