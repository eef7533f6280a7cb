// Stand-in for Android.Content.PM (the Android SDK's android.content.pm constants): only the members the service uses.
using System;

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x0080,
        ScreenLayout = 0x0100,
        UiMode = 0x0200,
        ScreenSize = 0x0400,
        SmallestScreenSize = 0x0800,
        Density = 0x1000,
    }

    [Flags]
    public enum ForegroundService
    {
        TypeDataSync = 1,
    }
}
