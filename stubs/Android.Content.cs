// Stand-in for Android.Content (the Android SDK's android.content: contexts, intents, preferences):
// only the members the service calls, plus the host's knobs on Context.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string PowerService = "power";
        public const string NotificationService = "notification";
        public const string SensorService = "sensor";
        public const string LocationService = "location";
        public const string UsbService = "usb";

        // Host knobs.
        // The app's data folder (Android's /data/data/<package>).
        public static string DataDirectory { get; set; } = Path.Combine(Path.GetTempPath(), "com.fc.vee");
        // The permissions the user has granted; lock on it when changing it.
        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();
        // Receives every intent passed to StartActivity.
        public static Action<Intent> ActivityStarter { get; set; }
        // The services of the other apps on the device, by package: each takes the intents started for it.
        public static Dictionary<string, Action<Intent>> InstalledServices { get; } = new Dictionary<string, Action<Intent>>();

        private static readonly PowerManager powerManager = new PowerManager();
        private static readonly NotificationManager notificationManager = new NotificationManager();
        private static Android.Hardware.SensorManager sensorManager = new Android.Hardware.SensorManager();
        private static Android.Locations.LocationManager locationManager = new Android.Locations.LocationManager();

        // A new application process: its own sensor and location managers, with no listeners or readings yet.
        internal static void NewProcess()
        {
            sensorManager = new Android.Hardware.SensorManager();
            locationManager = new Android.Locations.LocationManager();
        }

        // The USB devices attached stay attached whatever the process.
        private static readonly Android.Hardware.Usb.UsbManager usbManager = new Android.Hardware.Usb.UsbManager();

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual Context ApplicationContext => Android.App.Application.Context ?? this;

        public virtual string PackageName => "com.fc.vee";

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The mode is ignored and each call reads the file into a new object, unlike Android,
            // which hands back one cached instance per name for the whole process.
            return new SharedPreferences(Path.Combine(DataDirectory, "shared_prefs", name + ".xml"));
        }

        /// <summary>
        /// With no ActivityStarter set, the intent is silently dropped, unlike Android, which
        /// throws ActivityNotFoundException when no activity takes it.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            ActivityStarter?.Invoke(intent);
        }

        // Null when no installed service takes the intent's package.
        public virtual ComponentName StartService(Intent service)
        {
            Action<Intent> start;
            lock (InstalledServices)
            {
                if (service.Package == null || !InstalledServices.TryGetValue(service.Package, out start))
                    return null;
            }
            // The service's handler runs at once on the caller's thread, whereas Android delivers
            // the start later on the service's main thread.
            start(service);
            // The returned name uses the intent's action in place of the service's class name,
            // which Android would give.
            return new ComponentName(service.Package, service.Action);
        }

        public virtual Permission CheckSelfPermission(string permission)
        {
            lock (GrantedPermissions)
            {
                return GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
            }
        }

        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            string path = Path.Combine(DataDirectory, "files");
            if (type != null)
                path = Path.Combine(path, type);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case PowerService: return powerManager;
                case NotificationService: return notificationManager;
                case SensorService: return sensorManager;
                case LocationService: return locationManager;
                case UsbService: return usbManager;
                default: return null;
            }
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public interface ISharedPreferences : IJavaObject
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // Preferences kept in a file in Android's own format:
    // <map><string name="key">value</string>...</map>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly object fileLock = new object();
        private readonly string path;
        private Dictionary<string, string> values;

        public SharedPreferences(string path)
        {
            this.path = path;
            lock (fileLock)
            {
                values = Load();
            }
        }

        public string GetString(string key, string defValue)
        {
            return values.TryGetValue(key, out string value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private Dictionary<string, string> Load()
        {
            var result = new Dictionary<string, string>();
            if (!File.Exists(path))
                return result;
            // like Android's, the file may hold control characters (as character references)
            using XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { CheckCharacters = false });
            // Only string entries are read, so any int, boolean, long, float or set entries that
            // an Android file may hold are dropped here and lost at the next commit.
            foreach (XElement entry in XDocument.Load(reader).Root.Elements("string"))
                result[(string)entry.Attribute("name")] = entry.Value;
            return result;
        }

        private void Save(Dictionary<string, string> map)
        {
            var root = new XElement("map",
                map.Select(pair => new XElement("string", new XAttribute("name", pair.Key), pair.Value)));
            var document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "    ", Encoding = new UTF8Encoding(false), CheckCharacters = false };
            using (XmlWriter writer = XmlWriter.Create(path, settings))
                document.Save(writer);
        }

        // Applies the edits on top of what the file holds now, so that edits made
        // through another preferences object are not lost.
        private void Write(Dictionary<string, string> changes)
        {
            lock (fileLock)
            {
                Dictionary<string, string> map = Load();
                foreach (var change in changes)
                {
                    if (change.Value == null)
                        map.Remove(change.Key);
                    else
                        map[change.Key] = change.Value;
                }
                Save(map);
                values = map;
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            // Like Android, a null value removes the key.
            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                owner.Write(changes);
                changes.Clear();
                // Always true; a failed write throws out of Save instead of giving false as
                // Android's commit does.
                return true;
            }
        }
    }

    public class Intent : Java.Lang.Object
    {
        private Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            // The context is ignored and no package is set, unlike Android, which names the
            // component by the context's package and the class.
            ComponentType = type;
        }

        // Stub-only: the component class the intent names, so the host can see which activity is started.
        public Type ComponentType { get; }

        public virtual string Action { get; }

        public virtual Android.Net.Uri Data { get; private set; }

        public virtual string Package { get; private set; }

        public virtual Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        // Like Android, a copy of the extras, or null when there are none.
        public virtual Bundle Extras => extras == null ? null : new Bundle(extras);

        /// <summary>
        /// The flags are discarded, unlike Android, which adds them to the intent.
        /// </summary>
        public virtual Intent AddFlags(ActivityFlags flags) => this;

        public virtual Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        private Intent Put(string name, object value)
        {
            extras ??= new Bundle();
            extras.Put(name, value);
            return this;
        }

        public virtual Intent PutExtra(string name, bool value) => Put(name, value);
        public virtual Intent PutExtra(string name, int value) => Put(name, value);
        public virtual Intent PutExtra(string name, long value) => Put(name, value);
        public virtual Intent PutExtra(string name, double value) => Put(name, value);
        public virtual Intent PutExtra(string name, string value) => Put(name, value);
        public virtual Intent PutExtra(string name, byte[] value) => Put(name, value);
        public virtual Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public virtual Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value)
            => Put(name, value == null ? null : new List<IParcelable>(value));

        public virtual Intent PutStringArrayListExtra(string name, IList<string> value)
            => Put(name, value == null ? null : new List<string>(value));

        // Like Android, a getter gives the default when the key is missing or holds another type.
        private T Get<T>(string name, T defaultValue)
        {
            return extras?.Get(name) is T value ? value : defaultValue;
        }

        public virtual bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);
        public virtual int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
        public virtual long GetLongExtra(string name, long defaultValue) => Get(name, defaultValue);
        public virtual double GetDoubleExtra(string name, double defaultValue) => Get(name, defaultValue);
        public virtual string GetStringExtra(string name) => Get<string>(name, null);
        public virtual byte[] GetByteArrayExtra(string name) => Get<byte[]>(name, null);
        public virtual IList<string> GetStringArrayListExtra(string name) => Get<List<string>>(name, null);
        public virtual Java.Lang.Object GetParcelableExtra(string name) => Get<IParcelable>(name, null) as Java.Lang.Object;
    }

    // The system keeps a persistable grant across restarts of the app; the host has no folders to grant.
    public class ContentResolver : Java.Lang.Object
    {
        public virtual void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags)
        {
        }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Both arguments are discarded, unlike Android, which keeps the package and class names
        /// and gives them back.
        /// </summary>
        public ComponentName(string pkg, string cls)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x00000001,
        GrantWriteUriPermission = 0x00000002,
        NewTask = 0x10000000,
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public enum TrimMemory
    {
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}
