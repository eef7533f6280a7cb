// Stand-in for AndroidX.Core.App and AndroidX.Core.Content (the AndroidX Core library's compat helpers):
// only the members the service calls, plus the queue of permission requests that the host answers.
using System.Collections.Concurrent;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission)
            => context.CheckSelfPermission(permission);
    }
}

namespace AndroidX.Core.App
{
    public class ActivityCompat : AndroidX.Core.Content.ContextCompat
    {
        // Stub-only: the system's side. Requests wait here until the host, playing the user, answers them
        // (updates Context.GrantedPermissions and calls activity.OnRequestPermissionsResult).
        public static ConcurrentQueue<(Activity activity, string[] permissions, int requestCode)> PendingPermissionRequests { get; }
            = new ConcurrentQueue<(Activity activity, string[] permissions, int requestCode)>();

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            PendingPermissionRequests.Enqueue((activity, permissions, requestCode));
        }

        // True for a permission that is not granted: the host, playing the user, denied it.
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => CheckSelfPermission(activity, permission) == Permission.Denied;
    }
}
