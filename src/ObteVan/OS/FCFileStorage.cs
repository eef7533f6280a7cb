using GalleDor.Utilities;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// The folder of the app's own files: the recorder's logs and the saved truck and context.
  /// </summary>
  public static class FCFileStorage
  {
    private const string TAG = "FCFileStorage";
    private const string LogFolder = "Logs";
    private static string fLogStoragePath = "";

    public static void Initialize(Android.App.Application anApplication)
    {
      string aPath = Path.Combine(anApplication.GetExternalFilesDir(null).AbsolutePath, LogFolder);
      Directory.CreateDirectory(aPath);
      fLogStoragePath = aPath + Path.DirectorySeparatorChar;
      TDebugUtilities.Log(TAG, "Log storage " + fLogStoragePath);
    }

    /// <summary>
    /// The log folder, ending with a separator; empty before Initialize.
    /// </summary>
    public static string GetTerminatedLogStoragePath()
    {
      return fLogStoragePath;
    }
  }
}
