// Stand-in for Java.Lang (the Java runtime's java.lang classes as bound for .NET for Android):
// only the members the service calls.
using System;
using Android.Runtime;

namespace Java.Lang
{
    // The base of every Java-backed object. There is no Java peer here, so the handle is not kept.
    public class Object : IDisposable, IJavaObject
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    // Java's Throwable, which the binding makes an Exception.
    public class Throwable : Exception, IJavaObject
    {
        public void Dispose()
        {
        }
    }

    public class Thread : Object
    {
        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread t, Throwable e);
        }

        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }
    }

    public sealed class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

        public StringBuilder Append(string s)
        {
            text.Append(s ?? "null");
            return this;
        }

        public StringBuilder Append(int i)
        {
            text.Append(i);
            return this;
        }

        public override string ToString() => text.ToString();
    }
}
