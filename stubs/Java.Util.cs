// Stand-in for Java.Util (java.util as bound for .NET for Android). Nothing in it is called;
// it exists so that `using Java.Util;` lines compile.
namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
    }
}
