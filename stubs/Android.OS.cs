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
            // Only a binder from a Messenger in this process is accepted; Android accepts any
            // Messenger's binder, including one from another process.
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

    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
    }

    public enum ParcelableWriteFlags
    {
        None = 0,
    }

    public sealed class Parcel : Java.Lang.Object
    {
        // Stub-only: the objects written, read back in order from the data position.
        private readonly List<object> values = new List<object>();
        private int position;

        public static Parcel Obtain() => new Parcel();

        /// <summary>
        /// The position counts written objects, not bytes as in Android's parcel.
        /// </summary>
        public void SetDataPosition(int pos) => position = pos;

        public void Recycle() => values.Clear();

        internal void WriteObject(object value) => values.Add(value);

        internal object ReadObject() => values[position++];
    }

    public class ResultReceiver : Java.Lang.Object, IParcelable
    {
        // Stub-only: a receiver made from a parcel sends to the one that was written, as its binder does on Android.
        private readonly ResultReceiver target;

        /// <summary>
        /// The handler is ignored, so OnReceiveResult runs on the sender's thread, unlike Android,
        /// which posts it to the handler's thread.
        /// </summary>
        public ResultReceiver(Handler handler)
        {
        }

        private ResultReceiver(ResultReceiver target)
        {
            this.target = target;
        }

        public static IParcelableCreator Creator { get; } = new ResultReceiverCreator();

        public virtual void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) => dest.WriteObject(this);

        protected virtual void OnReceiveResult(int resultCode, Bundle resultData)
        {
        }

        public virtual void Send(int resultCode, Bundle resultData)
        {
            if (target != null)
                target.Send(resultCode, resultData);
            else
                OnReceiveResult(resultCode, resultData);
        }

        private sealed class ResultReceiverCreator : Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source) => new ResultReceiver((ResultReceiver)source.ReadObject());
        }
    }

    public enum BuildVersionCodes
    {
        UpsideDownCake = 34,
    }

    public class Build : Java.Lang.Object
    {
        /// <summary>
        /// Fixed values, unlike Android, which reports the device's hardware and model.
        /// </summary>
        public static string Hardware { get; } = "host";
        public static string Model { get; } = "host";

        public class VERSION : Java.Lang.Object
        {
            /// <summary>
            /// Always 34 here, whereas Android reports the running device's release.
            /// </summary>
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
