// Stand-in for Android.Content and Android.Content.PM of Mono.Android (contexts, intents, preferences, package manager).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";
        public const string AlarmService = "alarm";

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Device.PackageName;
        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.Instance;
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.Current;
        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void StartActivity(Intent intent) => Device.Start(intent, this, null);
        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual ComponentName StartService(Intent service) => Device.StartService(service);
        public virtual bool StopService(Intent service) => Device.StopService(service);
        public virtual void SendBroadcast(Intent intent) => Device.SendBroadcast(intent, this);
        /// <summary>
        /// The mode argument is ignored, and the preferences live only in memory, whereas a device
        /// keeps them in a file that outlasts the process.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case NotificationService: return Android.App.NotificationManager.Instance;
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case AlarmService: return Android.App.AlarmManager.Instance;
                // Only these three names give a service here; any other name gives null, including
                // services a device provides, such as the window or layout inflater services.
                default: return null;
            }
        }

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        /// <summary>The app's cache folder (one per process here).</summary>
        public virtual Java.IO.File CacheDir => new Java.IO.File(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(
            System.IO.Path.GetTempPath(), PackageName + "-cache-" + System.Diagnostics.Process.GetCurrentProcess().Id)).FullName);
    }

    public class ContextWrapper : Context { }

    /// <summary>Opens content: uris as a device does; the gallery hands out such uris (their Path is no file), file: uris open their file.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        static readonly Dictionary<string, string> files = new Dictionary<string, string>();

        /// <summary>A new content: uri for a picked file, as a gallery gives.</summary>
        internal static Android.Net.Uri Publish(string path)
        {
            lock (files) { var uri = "content://media/external/images/media/" + (files.Count + 1); files[uri] = path; return Android.Net.Uri.Parse(uri); }
        }

        /// <summary>
        /// A content: uri that Publish never handed out throws KeyNotFoundException here, where a
        /// device's ContentResolver throws FileNotFoundException.
        /// </summary>
        string FileOf(Android.Net.Uri uri) { lock (files) return uri.Scheme == "content" ? files[uri.ToString()] : uri.Path; }
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => System.IO.File.OpenRead(FileOf(uri));
        /// <summary>The MIME type of a content: uri (from its file's extension here); null for other uris, as on a device.</summary>
        public string GetType(Android.Net.Uri uri)
        {
            if (uri.Scheme != "content") return null;
            var ext = System.IO.Path.GetExtension(FileOf(uri)).ToLowerInvariant().TrimStart('.');
            return ext == "jpg" || ext == "jpeg" ? "image/jpeg" : ext == "" ? "application/octet-stream" : "image/" + ext;
        }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x04000000, ClearTask = 0x00008000 }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName ?? Device.PackageName, cls.FullName) { Type = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        internal Type Type { get; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        Bundle extras;
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(Intent o)
        {
            Action = o.Action; Data = o.Data; Type = o.Type; Flags = o.Flags; Component = o.Component;
            if (o.extras != null) extras = new Bundle(o.extras);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; set; }
        public Bundle Extras => extras == null ? null : new Bundle(extras);
        internal Bundle ExtrasStore => extras ?? (extras = new Bundle());

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.ExtrasStore.Map[ExtraIntent] = target;
            chooser.ExtrasStore.Map[ExtraTitle] = title;
            return chooser;
        }

        Intent Put(string name, object value) { ExtrasStore.Map[name] = value; return this; }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);
        public Intent PutExtra(string name, double value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        public Intent PutExtra(string name, Bundle value) => Put(name, value);
        public Intent PutExtra(string name, Android.Net.Uri value) => Put(name, value);

        public string GetStringExtra(string name) => extras?.Get(name) as string;
        public int GetIntExtra(string name, int defaultValue) => extras?.Get(name) is int i ? i : defaultValue;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras?.Get(name) is bool b ? b : defaultValue;
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.Get(name) as Java.Lang.Object;

        public override string ToString() => "Intent { " + string.Join(" ", new[] {
            Action == null ? null : "act=" + Action, Data == null ? null : "dat=" + Data, Type == null ? null : "typ=" + Type,
            Component == null ? null : "cmp=" + Component.ClassName }.Where(s => s != null)) + " }";
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute { }

    public interface ISharedPreferences : IJavaObject
    {
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
    }

    /// <summary>Preferences kept in memory per name for the life of the process.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> byName = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        internal static SharedPreferences Get(string name)
        {
            lock (byName)
            {
                if (!byName.TryGetValue(name ?? "", out var p)) byName[name ?? ""] = p = new SharedPreferences();
                return p;
            }
        }
        internal static void ClearAll() { lock (byName) foreach (var p in byName.Values) lock (p.map) p.map.Clear(); }

        public ISharedPreferencesEditor Edit() => new Editor(this);
        /// <summary>
        /// A stored value of another type quietly gives the default here, whereas Android's
        /// SharedPreferences throws ClassCastException.
        /// </summary>
        T Read<T>(string key, T def) { lock (map) return map.TryGetValue(key, out var v) && v is T t ? t : def; }
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public string GetString(string key, string defValue) => Read(key, defValue);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly HashSet<string> removed = new HashSet<string>();
            bool clear;
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; removed.Remove(key); return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { changes.Remove(key); removed.Add(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Apply writes synchronously here and Commit always reports true; on a device, Apply
            /// updates memory at once but writes to disk later, and Commit can return false when
            /// the write fails.
            /// </summary>
            public void Apply() => Commit();
            public bool Commit()
            {
                lock (prefs.map)
                {
                    if (clear) prefs.map.Clear();
                    foreach (var key in removed) prefs.map.Remove(key);
                    foreach (var kv in changes) prefs.map[kv.Key] = kv.Value;
                }
                changes.Clear(); removed.Clear(); clear = false;
                return true;
            }
        }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { MatchDefaultOnly = 65536 }

    /// <summary>An app that handles an intent (its name: "camera" or "gallery").</summary>
    public class ResolveInfo : Java.Lang.Object
    {
        internal string Name;
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>No other apps are installed on the stand-in device.</summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName) => null;

        /// <summary>The stand-in device has a camera app and a gallery (answered by the host); other actions resolve to nothing.</summary>
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var list = new List<ResolveInfo>();
            var handler = Device.ExternalHandler(intent);
            // The flags are ignored, and at most one entry comes back, unlike a device's package
            // manager, which can list every matching app.
            if (handler != null) list.Add(new ResolveInfo { Name = handler });
            return list;
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Portrait = 1, Landscape = 2 }

    /// <summary>The stand-in device is a phone held upright.</summary>
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }
}
