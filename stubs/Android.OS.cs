// Stand-in for Android.OS (the Android SDK's android.os: bundles, the Messenger message path, build
// and process information, power): only the members the service calls, plus the host's knobs.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
    }

    public interface IBinder : IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    // Keeps its entries in insertion order.
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly OrderedDictionary<string, object> map;

        public Bundle()
        {
            map = new OrderedDictionary<string, object>();
        }

        public Bundle(Bundle b)
        {
            map = new OrderedDictionary<string, object>(b.map);
        }

        public bool ContainsKey(string key) => map.ContainsKey(key);

        public object Get(string key) => map.TryGetValue(key, out object value) ? value : null;

        public string GetString(string key) => Get(key) as string;

        public void PutString(string key, string value) => Put(key, value);

        public ICollection<string> KeySet() => new List<string>(map.Keys);

        internal void Put(string key, object value) => map[key] = value;
    }

    public class Handler : Java.Lang.Object
    {
        public virtual void HandleMessage(Message msg)
        {
        }
    }

    public sealed class Message : Java.Lang.Object
    {
        public static Message Obtain() => new Message();

        public Java.Lang.Object Obj { get; set; }

        public Messenger ReplyTo { get; set; }
    }

    // In-process Messenger: Send hands the message straight to the target Handler.
    public sealed class Messenger : Java.Lang.Object
    {
        private readonly MessengerBinder binder;

        public Messenger(Handler target)
        {
            binder = new MessengerBinder(target);
        }

        public Messenger(IBinder target)
        {
            binder = target as MessengerBinder
                ?? throw new ArgumentException("the binder does not come from a Messenger", nameof(target));
        }

        public IBinder Binder => binder;

        public void Send(Message message) => binder.Target.HandleMessage(message);

        private sealed class MessengerBinder : Binder
        {
            public MessengerBinder(Handler target)
            {
                Target = target;
            }

            public Handler Target { get; }
        }
    }

    public class ResultReceiver : Java.Lang.Object, IParcelable
    {
        public ResultReceiver(Handler handler)
        {
        }

        protected virtual void OnReceiveResult(int resultCode, Bundle resultData)
        {
        }

        public virtual void Send(int resultCode, Bundle resultData) => OnReceiveResult(resultCode, resultData);
    }

    public enum BuildVersionCodes
    {
        UpsideDownCake = 34,
    }

    public class Build : Java.Lang.Object
    {
        public static string Hardware { get; } = "host";
        public static string Model { get; } = "host";

        public class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt { get; } = BuildVersionCodes.UpsideDownCake;
        }
    }

    public sealed class PowerManager : Java.Lang.Object
    {
        // Host knob: the answer to IsIgnoringBatteryOptimizations.
        public static bool IgnoringBatteryOptimizations { get; set; }

        internal PowerManager()
        {
        }

        public bool IsIgnoringBatteryOptimizations(string packageName) => IgnoringBatteryOptimizations;
    }

    public class Process : Java.Lang.Object
    {
        // Host knob: what killing a process means; when unset, KillProcess does nothing.
        public static Action<int> Killer { get; set; }

        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid) => Killer?.Invoke(pid);
    }

    public class Environment : Java.Lang.Object
    {
    }
}
