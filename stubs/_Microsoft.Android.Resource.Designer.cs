// Stand-in for _Microsoft.Android.Resource.Designer (the resource designer assembly the Android build
// generates): only the base class of the app's Resource class.
namespace _Microsoft.Android.Resource.Designer
{
    public class ResourceConstant
    {
    }
}
