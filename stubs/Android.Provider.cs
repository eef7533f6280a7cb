// Stand-in for Android.Provider (the Android SDK's android.provider): only the Settings action the service uses.
namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
    }
}
