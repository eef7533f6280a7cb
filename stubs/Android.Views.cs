// Stand-in for Android.Views (the Android SDK's android.view). Nothing in it is called;
// it exists so that `using Android.Views;` lines compile.
namespace Android.Views
{
    public class View : Java.Lang.Object
    {
    }
}
