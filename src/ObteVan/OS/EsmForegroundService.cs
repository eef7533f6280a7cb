/*
 * Moves an Android service into or out of the foreground state, which needs a visible
 * notification. RegisterAsForeground comes first; UnregisterAsForeground undoes it and removes the
 * notification.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using GalleDor.Utilities;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// Runs a service in the foreground with its ongoing notification, so that Android keeps it running.
  /// </summary>
  public static class EsmForegroundService
  {
    private const string TAG = "EsmForegroundService";

    public static void RegisterAsForeground(Service aService, ForegroundService aType, string aChannelId, string aChannelName, int aNotificationId, string aTitle, string aText)
    {
      NotificationManager aManager = (NotificationManager)aService.GetSystemService(Context.NotificationService);
      // The channel must exist before a notification is built on it; Low importance shows the
      // notification without sound.
      aManager.CreateNotificationChannel(new NotificationChannel(aChannelId, aChannelName, NotificationImportance.Low));
      Notification aNotification = new Notification.Builder(aService, aChannelId)
        .SetContentTitle(aTitle)
        .SetContentText(aText)
        .SetOngoing(true)
        .Build();
      // aType states the kind of foreground work; aNotificationId names the notification shown
      // while the service stays in the foreground.
      aService.StartForeground(aNotificationId, aNotification, aType);
      TDebugUtilities.Log(TAG, "Foreground " + aChannelName);
    }

    public static void UnregisterAsForeground(Service aService, string aChannelName)
    {
      // Remove takes the notification away along with the foreground state.
      aService.StopForeground(StopForegroundFlags.Remove);
      TDebugUtilities.Log(TAG, "Background " + aChannelName);
    }
  }
}
