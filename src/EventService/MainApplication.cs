/*
 * Android application class that hooks two unhandled-exception handlers on construction, each
 * writing the error to the record log at once, and takes its MAUI app from
 * MauiProgram.CreateMauiApp.
 */
using Android.App;
using Android.Runtime;

namespace EventService
{
    [Application]
    public class MainApplication : MauiApplication
    {
        private const string TAG = "MainApplication"; 
        public MainApplication(IntPtr handle, JniHandleOwnership ownership)
          : base(handle, ownership)
        {
            global::GalleDor.Utilities.TDebugUtilities.Log(TAG, "Initializing AppDomain.CurrentDomain.UnhandledException");
            // Catches managed exceptions that reach the AppDomain and logs IsTerminating with the
            // message and stack trace.
            AppDomain.CurrentDomain.UnhandledException += (s, e) => {
                var ex = e.ExceptionObject as Exception;
                    var excMessage = "Terminating=" + e.IsTerminating + " " + ex?.Message + "\r\n" + ex.StackTrace;
                    global::GalleDor.Utilities.TDebugUtilities.LogRecordImmediate(TAG, "UnhandledException " + excMessage);
                    };

            global::GalleDor.Utilities.TDebugUtilities.Log(TAG, "Initializing AndroidEnvironment.UnhandledExceptionRaiser");
            // Catches exceptions raised across the Android boundary; it only logs and leaves
            // Handled unset.
            AndroidEnvironment.UnhandledExceptionRaiser += (s, e) => {
                var ex = e.Exception;
                    global::GalleDor.Utilities.TDebugUtilities.LogRecordImmediate(TAG, "UnhandledExceptionRaiser " + ex?.Message + "\r\n" + ex.StackTrace);
                };
        }

        protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
    }
}
