/*
 * Launcher activity that walks through runtime permissions one request at a time. OnResume calls
 * RecheckPermissions, which asks RequestPermissions to start the next request (the
 * battery-optimization whitelist first, then the primary permissions) and stores the answer in
 * isRequestingPermission. Each result callback clears that flag and rechecks, which chains to the
 * next request, and background location is asked for separately under BCK_PERMISSION_CODE. Once no
 * request starts, or after ten attempts, it marks the prompt as done and finishes unless the
 * intent passed finish=false.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Views;
using AndroidX.Core.App;
using GalleDor.ObteVan.OS;
using GalleDor.Utilities;

namespace EventService
{
    /// <summary>
    /// Listing these configuration changes stops Android from recreating the activity on rotation,
    /// density or UI-mode changes, so the counter and flags keep their values.
    /// </summary>
    [Activity(Label = "EventService", Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, Icon = "@drawable/Icon", Name = "com.fc.vee.EventServiceManager")]
    [IntentFilter(new[] { "com.fc.vee.EventServiceManager" }, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class EventActivity : MauiAppCompatActivity
    {
        private const string TAG = "EventActivity";
        // Caps calls to RequestPermissions; from the eleventh call on it returns false, so the
        // flow counts permissions as established and may finish even if some were refused.
        private const int MAX_REQUEST_COUNT = 10;
        private bool performFinish = true;
        private bool autoRunPermissionCheck = true;
        // True while a request is outstanding; RecheckPermissions does nothing then, so a resume
        // during a dialog cannot start a second request.
        private volatile bool isRequestingPermission = false;
        // Ensures SetHasBeenPrompted and Finish run at most once per instance.
        private volatile bool finishCalled = false;
        private volatile int permissionRequestCount = 0;
        public const int BCK_PERMISSION_CODE = 127;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Both extras default to true, and so does a missing intent.
            performFinish = Intent?.GetBooleanExtra("finish", true) ?? true;
            autoRunPermissionCheck = Intent?.GetBooleanExtra("autoRunPermissionCheck", true) ?? true;
            PersistentFileSystemUtilities.Initialize(Application!);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();
            TDebugUtilities.Log(TAG, "autoRunPermissionCheck=" + autoRunPermissionCheck + " performFinish=" + performFinish);
            // With auto-run off, resuming starts no request, so the activity only moves on when a
            // result callback arrives.
            if (autoRunPermissionCheck)
            {
                RecheckPermissions();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Routes by request code to the primary or background handler; any other code gets no
            // handling here.
            if (requestCode == FCPermission.RequestPermissionsCode)
            {
                HandlePermissionResponse(permissions, grantResults);
            }
            else if(requestCode == BCK_PERMISSION_CODE)
            {
                HandleBackgroundPermission(permissions, grantResults);
            }
        }

        private void HandlePermissionResponse(string[] permissions, Permission[] grantResults)
        {
            // A refusal is only logged, and the flow continues either way.
            bool permissionResult = FCPermission.ValidatePermissions(permissions, grantResults);
            if (!permissionResult)
            {
                TDebugUtilities.Log(TAG, "Still require additional primary permissions");
            }

            //check background in addition
            bool coarseLocationNeeded = FCPermission.IsPermissionNeeded(this, "android.permission.ACCESS_COARSE_LOCATION");
            bool fineLocationNeeded = FCPermission.IsPermissionNeeded(this, "android.permission.ACCESS_FINE_LOCATION");
            // Location counts as needed only when both coarse and fine are missing. For example,
            // with fine granted and coarse refused, locationNeeded is false, so a missing
            // background permission is requested next.
            bool locationNeeded = (coarseLocationNeeded && fineLocationNeeded);
            bool backgroundLocationNeeded = FCPermission.IsPermissionNeeded(this, "android.permission.ACCESS_BACKGROUND_LOCATION");

            // Background location goes out as its own request, and the in-flight flag stays set
            // until HandleBackgroundPermission clears it.
            if (!locationNeeded && backgroundLocationNeeded)
            {
                ActivityCompat.RequestPermissions(this,
                    new string[] { "android.permission.ACCESS_BACKGROUND_LOCATION" },
                    BCK_PERMISSION_CODE);
            }
            else
            {
                isRequestingPermission = false;
                RecheckPermissions();
            }
        }

        private void HandleBackgroundPermission(string[] permissions, Permission[] grantResults)
        {
            bool permissionResult = FCPermission.ValidatePermissions(permissions, grantResults);
            if (!permissionResult)
            {
                TDebugUtilities.Log(TAG, "Still require background permission");
            }
            // Clears the in-flight flag whether or not background access was granted, then moves
            // on to the next request.
            isRequestingPermission = false;
            RecheckPermissions();
        }

        // Storage and battery-optimization outcomes arrive here; each clears the in-flight flag
        // and rechecks, and other codes are ignored.
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == PersistentFileSystemUtilities.RequestStoragePermissionCode)
            {
                isRequestingPermission = false;
                PersistentFileSystemUtilities.HandleRequestStoragePermissionResponse(this, requestCode, resultCode, data);
                RecheckPermissions();
            }
            else if (requestCode == FCBatteryOptimization.RequestBatteryOptimizationCode)
            {
                TDebugUtilities.Log(TAG, "Battery Optimization " + resultCode.ToString());
                isRequestingPermission = false;
                RecheckPermissions();
            }
        }

        // Starts the next request unless one is outstanding; when none starts, the pass is over
        // and the activity may close, at most once.
        private void RecheckPermissions()
        {
            if (!isRequestingPermission)
            {
                isRequestingPermission = RequestPermissions();
                if (!isRequestingPermission)
                {
                    TDebugUtilities.Log(TAG, "Permissions established");

                    if (!finishCalled && performFinish)
                    {
                        finishCalled = true;
                        EsmPermissions.SetHasBeenPrompted();
                        TDebugUtilities.Log(TAG, "Finishing");
                        this.Finish();
                    }
                }
            }
        }

        // Counts before checking, so calls 1 to 10 may request and the 11th returns false without
        // calling either helper. The || short-circuits, so FCPermission.RequestPermissions runs
        // only when the battery helper returns false. For example: pass 1 battery true; pass 2
        // battery false and permissions true; pass 3 both false, so the activity finishes.
        private bool RequestPermissions()
        {
            permissionRequestCount++;
            TDebugUtilities.Log(TAG, "RequestPermissions count=" + permissionRequestCount);
            return (permissionRequestCount <= MAX_REQUEST_COUNT) &&
                (FCBatteryOptimization.RequestBatteryOptimizationWhiteList(this) ||
                FCPermission.RequestPermissions(this));
        }
        // Static helper for any activity: shows a rationale dialog when Android reports that one
        // should be shown, and otherwise requests background location at once; the result comes
        // back under BCK_PERMISSION_CODE.
        public static void AskPermissionForBackgroundUsage(Activity activity)
        {
            if (ActivityCompat.ShouldShowRequestPermissionRationale(activity, "android.permission.ACCESS_BACKGROUND_LOCATION"))
            {

                Android.App.AlertDialog.Builder builder = new(activity);
                builder.SetTitle("Permission Needed!");
                builder.SetMessage("Background Location Permission Needed!, tap \"Allow all time in the next screen\"");
                builder.SetPositiveButton("Ok", delegate (object? senderAlert, DialogClickEventArgs args)
                {
                    ActivityCompat.RequestPermissions(activity,
                                                    new string[] { "android.permission.ACCESS_BACKGROUND_LOCATION" },
                                                    BCK_PERMISSION_CODE);
                    TDebugUtilities.Log(TAG, "On Postive Button tap");
                });
                builder.SetNegativeButton("Cancel", delegate (object? senderAlert, DialogClickEventArgs args)
                {
                    // Cancel makes no request, so no permission result follows.
                    builder.Dispose();
                });
                builder.Create().Show();

            }
            else
            {
                //request perm
                ActivityCompat.RequestPermissions(activity,
                                                    new string[] { "android.permission.ACCESS_BACKGROUND_LOCATION" },
                                                    BCK_PERMISSION_CODE);
            }
        }
    }
}
