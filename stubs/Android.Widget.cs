// Stand-in for Android.Widget (the Android SDK's android.widget). Nothing in it is called;
// it exists so that `using Android.Widget;` lines compile.
namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
    }
}
