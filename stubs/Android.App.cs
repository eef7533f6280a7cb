// Stand-in for Android.App (the Android SDK's android.app: application, activities, services,
// dialogs, notifications): only the members the service calls, plus the system's side for the host.
using System;
using System.Collections.Concurrent;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private static Application current;

        protected Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            current = this;
            NewProcess();
        }

        // The application instance (Xamarin's Application.Context).
        public static Context Context => current;

        internal static Application Current => current;

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : ContextWrapper
    {
        // Stub-only: the system's side. StartActivityForResult puts its requests here;
        // the host answers them later with DeliverActivityResult.
        public static ConcurrentQueue<(Activity activity, Intent intent, int requestCode)> PendingActivityResults { get; }
            = new ConcurrentQueue<(Activity activity, Intent intent, int requestCode)>();

        public Application Application => Android.App.Application.Current;

        public virtual Intent Intent { get; set; }

        /// <summary>
        /// Does nothing here, while Android's Finish closes the activity and later runs its
        /// OnDestroy.
        /// </summary>
        public virtual void Finish()
        {
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            PendingActivityResults.Enqueue((this, intent, requestCode));
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        // Stub-only: the system's side, driving the activity's lifecycle.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformResume() => OnResume();

        public void PerformDestroy() => OnDestroy();

        public void DeliverActivityResult(int requestCode, Result resultCode, Intent data)
            => OnActivityResult(requestCode, resultCode, data);
    }

    public class Service : ContextWrapper
    {
        public Application Application => Android.App.Application.Current;

        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        public virtual void OnTaskRemoved(Intent rootIntent)
        {
        }

        /// <summary>
        /// Gives null by default here; in Android's Service, OnBind is abstract, so each subclass
        /// must supply it.
        /// </summary>
        public virtual IBinder OnBind(Intent intent) => null;

        public virtual bool OnUnbind(Intent intent) => false;

        /// <summary>
        /// Neither shows the notification nor makes the service foreground here, and it never
        /// throws, whereas Android can refuse this call with an exception.
        /// </summary>
        public void StartForeground(int id, Notification notification, ForegroundService foregroundServiceType)
        {
        }

        public void StopForeground(StopForegroundFlags flags)
        {
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    [Flags]
    public enum StopForegroundFlags
    {
        Remove = 1,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Icon { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
        public ForegroundService ForegroundServiceType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        /// <summary>
        /// The actions are dropped here, while Xamarin's attribute keeps them in its Actions
        /// property for the manifest.
        /// </summary>
        public IntentFilterAttribute(string[] actions)
        {
        }

        public string[] Categories { get; set; }
    }

    // Dialogs show nothing here.
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
        }

        public virtual void Show()
        {
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;

            public Builder(Context context)
            {
                this.context = context;
            }

            public virtual Builder SetTitle(string title) => this;

            public virtual Builder SetMessage(string message) => this;

            /// <summary>
            /// The handlers are ignored, so a button's click handler never runs here, unlike on
            /// Android, where pressing the button calls it.
            /// </summary>
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this;

            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => this;

            public virtual AlertDialog Create() => new AlertDialog(context);
        }
    }

    public enum NotificationImportance
    {
        Low = 2,
    }

    // Notifications show nothing here.
    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager()
        {
        }

        public virtual void CreateNotificationChannel(NotificationChannel channel)
        {
        }
    }

    public class Notification : Java.Lang.Object
    {
        private Notification()
        {
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, string channelId)
            {
            }

            public virtual Builder SetContentTitle(string title) => this;

            public virtual Builder SetContentText(string text) => this;

            public virtual Builder SetOngoing(bool ongoing) => this;

            public virtual Notification Build() => new Notification();
        }
    }
}
