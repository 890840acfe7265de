// Stand-in for Android.Content (contexts, intents, broadcasts, shared preferences, dialog interfaces, the
// content resolver), Android.Content.PM (the app's package), Android.Manifest and Android.Provider. A
// context's files, cache, database and data folders lie under Host.Home on this machine; shared preferences
// are a JSON file per name there; permissions are granted.
using System.Text.Json;
using Android.App;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// Imitates Android.Content and related types so the app can run on this machine. A context
    /// maps its files, cache and database folders onto Host folders and forwards receivers,
    /// broadcasts and activity starts to Host. An intent keeps its action, flags and extras, with
    /// the extras in a Bundle. Shared preferences are cached per file path and rewrite their JSON
    /// file in full on each commit.
    /// </summary>
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        NoHistory = 0x40000000,
        ClearTask = 0x00008000,
        NoAnimation = 0x00010000,
        ReorderToFront = 0x00020000,
        GrantReadUriPermission = 0x00000001,
        GrantWriteUriPermission = 0x00000002,
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string BluetoothService = "bluetooth";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string WindowService = "window";
        public const string LayoutInflaterService = "layout_inflater";
        public const string VibratorService = "vibrator";
        public const string ClipboardService = "clipboard";
        public const string AlarmService = "alarm";

        public virtual Context ApplicationContext => Application.Context;
        public virtual string PackageName => Host.PackageName;
        public virtual Resources Resources => Resources.System;
        public virtual ContentResolver ContentResolver { get; } = new();
        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new();

        public virtual Java.IO.File DataDir => Host.Folder("data");
        public virtual Java.IO.File FilesDir => Host.Folder("data/files");
        public virtual Java.IO.File CacheDir => Host.Folder("data/cache");
        public virtual Java.IO.File NoBackupFilesDir => Host.Folder("data/no_backup");
        public virtual Java.IO.File GetExternalFilesDir(string type) => Host.Folder("external/files" + (type == null ? "" : "/" + type));
        public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(Host.Folder("data/databases"), name);
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Host.Folder("data/app_" + name);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public virtual Java.Lang.Object GetSystemService(string name) => Host.SystemService(name);

        public virtual string GetString(int resId) => Resources.GetString(resId);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Host.RegisterReceiver(this, receiver, filter);
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Host.UnregisterReceiver(receiver);

        public virtual void SendBroadcast(Intent intent) => Host.SendBroadcast(intent);

        public virtual void StartActivity(Intent intent) => Host.StartActivity(intent, null, -1);

        /// <summary>
        /// Every permission reports Granted here, whereas Android returns Denied for any permission
        /// the app has not been granted.
        /// </summary>
        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission) => Android.Content.PM.Permission.Granted;
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
    }

    public class Intent : Java.Lang.Object
    {
        public Intent() { }
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { ComponentType = type; }
        /// <summary>
        /// Android's copy constructor also copies the data URI and MIME type and gives the copy its
        /// own category set. This one leaves Data and Type unset and shares the Categories
        /// collection with the source.
        /// </summary>
        public Intent(Intent other)
        {
            Action = other.Action;
            Categories = other.Categories;
            ComponentType = other.ComponentType;
            Flags = other.Flags;
            if (other.Extras != null) _extras = new Bundle(other.Extras);
        }

        private Bundle _extras;

        public string Action { get; set; }
        /// <summary>The activity (or other component) class the intent names.</summary>
        public Type ComponentType { get; set; }
        public ActivityFlags Flags { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        /// <summary>The categories, or null when there are none (as Android gives them).</summary>
        public ICollection<string> Categories { get; set; }

        /// <summary>A chooser: the host shows the intent it wraps (extra "android.intent.extra.INTENT").</summary>
        public static Intent CreateChooser(Intent target, string title) =>
            new Intent(ActionChooser).PutExtra("android.intent.extra.INTENT", target).PutExtra("android.intent.extra.TITLE", title);

        /// <summary>A copy of the extras, or null when there are none (as Android gives them).</summary>
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);

        private Bundle Put() => _extras ??= new Bundle();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        /// <summary>
        /// In Android, setting the data also clears the type, and setting the type clears the data;
        /// here each call sets only its own property.
        /// </summary>
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }

        public Intent PutExtra(string name, string value) { Put().PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { Put().PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { Put().PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Put().PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, double value) { Put().PutDouble(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { Put().Values[name] = value; return this; }
        public Intent PutExtras(Bundle extras) { Put().PutAll(extras); return this; }
        public bool HasExtra(string name) => _extras?.ContainsKey(name) == true;

        public string GetStringExtra(string name) => _extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => _extras?.GetInt(name, defaultValue) ?? defaultValue;
        public long GetLongExtra(string name, long defaultValue) => _extras?.GetLong(name, defaultValue) ?? defaultValue;
        public bool GetBooleanExtra(string name, bool defaultValue) => _extras?.GetBoolean(name, defaultValue) ?? defaultValue;
        public double GetDoubleExtra(string name, double defaultValue) => _extras?.GetDouble(name, defaultValue) ?? defaultValue;
    }

    /// <summary>Opens what a file: or content: URI names: the file at its path on this machine.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new();

        public IntentFilter() { }
        public IntentFilter(string action) { _actions.Add(action); }

        public void AddAction(string action) => _actions.Add(action);
        public bool HasAction(string action) => _actions.Contains(action);
        public int CountActions() => _actions.Count;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>Shared preferences kept as one JSON file per name under Host.Home/data/shared_prefs.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> _open = new();
        private readonly string _file;
        private readonly Dictionary<string, JsonElement> _values;

        private SharedPreferences(string file)
        {
            _file = file;
            _values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new();
        }

        public static SharedPreferences Open(string name)
        {
            var file = Path.Combine(Host.Folder("data/shared_prefs").AbsolutePath, name + ".json");
            lock (_open)
            {
                if (!_open.TryGetValue(file, out var prefs)) _open[file] = prefs = new SharedPreferences(file);
                return prefs;
            }
        }

        /// <summary>
        /// Values come back here as JSON text strings, while Android gives each value its stored
        /// type.
        /// </summary>
        public IDictionary<string, object> All { get { lock (_values) return _values.ToDictionary(x => x.Key, x => (object)x.Value.ToString()); } }
        public bool Contains(string key) { lock (_values) return _values.ContainsKey(key); }
        private bool TryGet(string key, out JsonElement value) { lock (_values) return _values.TryGetValue(key, out value); }

        /// <summary>
        /// A value of another kind under the key gives the default here, whereas Android throws
        /// ClassCastException; the other typed getters below do the same.
        /// </summary>
        public string GetString(string key, string defValue) => TryGet(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defValue;
        public int GetInt(string key, int defValue) => TryGet(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defValue;
        public long GetLong(string key, long defValue) => TryGet(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt64() : defValue;
        public float GetFloat(string key, float defValue) => TryGet(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defValue;
        public bool GetBoolean(string key, bool defValue) => TryGet(key, out var v) && v.ValueKind is JsonValueKind.True or JsonValueKind.False ? v.GetBoolean() : defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _prefs;
            private readonly Dictionary<string, JsonElement?> _changes = new();
            private bool _clear;

            public Editor(SharedPreferences prefs) { _prefs = prefs; }

            private ISharedPreferencesEditor Put(string key, object value) { _changes[key] = JsonSerializer.SerializeToElement(value); return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { _changes[key] = null; return this; }
            public ISharedPreferencesEditor Clear() { _clear = true; return this; }

            public bool Commit()
            {
                lock (_prefs._values)
                {
                    if (_clear) _prefs._values.Clear();
                    foreach (var (key, value) in _changes)
                        if (value == null) _prefs._values.Remove(key);
                        else _prefs._values[key] = value.Value;
                    File.WriteAllText(_prefs._file, JsonSerializer.Serialize(_prefs._values));
                }
                return true;
            }

            /// <summary>
            /// Android's Apply updates memory at once and writes the file in the background; here
            /// it writes synchronously through Commit.
            /// </summary>
            public void Apply() => Commit();
        }
    }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnShowListener
    {
        void OnShow(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothAdvertise = "android.permission.BLUETOOTH_ADVERTISE";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string Camera = "android.permission.CAMERA";
        }
    }
}

namespace Android.Content.PM
{
    /// <summary>The installed app: its version is $DORRIBEX_ANDROID_VERSION (default 1.0), version code 1.</summary>
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Any other package name gives null here, whereas Android throws
        /// PackageManager.NameNotFoundException.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => packageName == Host.PackageName ? new PackageInfo() : null;
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName => Environment.GetEnvironmentVariable("DORRIBEX_ANDROID_VERSION") is { Length: > 0 } v ? v : "1.0";
        public long LongVersionCode => 1;
        public int VersionCode => 1;
    }

    public enum Permission
    {
        Granted = 0,
        Denied = -1,
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        /// <summary>The device's secure settings: location is on (high accuracy).</summary>
        public static class Secure
        {
            public const string LocationMode = "location_mode";

            public static int GetInt(Android.Content.ContentResolver cr, string name, int def) => name == LocationMode ? 3 : def;
        }
    }
}
