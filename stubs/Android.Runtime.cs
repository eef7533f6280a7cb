// Stand-in for Android.Runtime (the .NET for Android runtime glue): only the members the service calls.
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public Exception Exception { get; }
    }

    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
    }
}
