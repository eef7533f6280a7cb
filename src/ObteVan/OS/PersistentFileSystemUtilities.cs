/*
 * Keeps the URI of a folder tree that the user granted in private shared preferences. Initialize
 * opens the preferences, and the result handler saves each newly granted URI there, opening the
 * preferences itself if Initialize has not run.
 */
using Android.App;
using Android.Content;
using GalleDor.Utilities;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// Keeps the folder that the user granted for files that outlive the app (Android's storage access framework).
  /// </summary>
  public static class PersistentFileSystemUtilities
  {
    private const string TAG = "PersistentFileSystemUtilities";
    private const string PreferencesKey = "com.fc.vee.storage";
    private const string TreeUriKey = "treeUri";
    public const int RequestStoragePermissionCode = 42;

    private static ISharedPreferences fPreferences;

    /// <summary>
    /// Null before the preferences are opened, and null while no URI is stored.
    /// </summary>
    public static string TreeUri => fPreferences?.GetString(TreeUriKey, null);

    public static void Initialize(Android.App.Application anApplication)
    {
      fPreferences = anApplication.GetSharedPreferences(PreferencesKey, FileCreationMode.Private);
      TDebugUtilities.Log(TAG, "Persistent storage " + (TreeUri ?? "not granted"));
    }

    public static void HandleRequestStoragePermissionResponse(Activity anActivity, int aRequestCode, Result aResultCode, Intent aData)
    {
      // Another request code, a cancelled request or a result without a URI leaves any stored URI
      // unchanged.
      if (aRequestCode != RequestStoragePermissionCode || aResultCode != Result.Ok || aData?.Data == null)
      {
        TDebugUtilities.Log(TAG, "Storage permission not granted " + aResultCode);
        return;
      }
      // Keeps read and write access to the tree after the app restarts, which is what makes the
      // stored URI usable later.
      anActivity.ContentResolver.TakePersistableUriPermission(aData.Data, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
      fPreferences ??= anActivity.GetSharedPreferences(PreferencesKey, FileCreationMode.Private);
      fPreferences.Edit().PutString(TreeUriKey, aData.Data.ToString()).Commit();
      TDebugUtilities.Log(TAG, "Storage permission granted " + aData.Data);
    }
  }
}
