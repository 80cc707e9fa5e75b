// Stand-in for the smaller parts of Mono.Android, Google Play Services and OneSignal that the app names.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android
{
    /// <summary>The framework's resource ids (android.R).</summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
            public const int Button1 = 16908313, Button2 = 16908314, Button3 = 16908315;
            public const int Message = 16908299, Title = 16908310;
        }
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The network the host says the device has (Device.NetworkConnected).</summary>
        public NetworkInfo ActiveNetworkInfo => Device.NetworkConnected ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Reads Device.NetworkConnected on every call, so an instance obtained earlier follows
        /// later changes; Android's NetworkInfo is a snapshot taken when it was fetched.
        /// </summary>
        public bool IsConnected => Device.NetworkConnected;
    }
}

namespace Android.Util
{
    /// <summary>Logcat: lines go to the trace listeners (silent unless the host adds one).</summary>
    public static class Log
    {
        /// <summary>
        /// Returns 0, whereas Android's Log returns the number of bytes written.
        /// </summary>
        static int Write(char level, string tag, string msg) { System.Diagnostics.Trace.WriteLine(level + "/" + tag + ": " + msg); return 0; }
        public static int Debug(string tag, string msg) => Write('D', tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write('D', tag, string.Format(format, args));
    }

    public class Size : Java.Lang.Object { }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }

    public static class UserDictionary { }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences(Device.PackageName + "_preferences", FileCreationMode.Private);
    }
}

namespace Android.Gms.Gcm
{
    public abstract class GcmListenerService : Service
    {
        public virtual void OnMessageReceived(string from, Bundle data) { }
        public override IBinder OnBind(Intent intent) => null;
    }
}

namespace Android.Gms.Gcm.Iid
{
    public abstract class InstanceIDListenerService : Service
    {
        public virtual void OnTokenRefresh() { }
        public override IBinder OnBind(Intent intent) => null;
    }
}

namespace Com.OneSignal
{
    public static class OneSignal
    {
        /// <summary>Push registration is not available on the stand-in device: nothing to do.</summary>
        public static void Init() { }
    }
}

// Namespaces the app only imports: one type each so the using directives resolve.
namespace Android.Media { public class MediaScannerConnection : Java.Lang.Object { } }
namespace Android.Telephony { public class TelephonyManager : Java.Lang.Object { } }
namespace Android.Locations { public class LocationManager : Java.Lang.Object { } }
namespace Android.Speech { public class RecognizerIntent : Java.Lang.Object { } }
namespace Android.Print { public class PrintManager : Java.Lang.Object { } }
namespace Android.Bluetooth { public class BluetoothAdapter : Java.Lang.Object { } }
namespace Android.Hardware.Fingerprints { public class FingerprintManager : Java.Lang.Object { } }
namespace Android.Annotation { public sealed class TargetApiAttribute : Attribute { } }
namespace Android.Database { public interface ICursor : IJavaObject { } }
namespace Android.App.Admin { public class DevicePolicyManager : Java.Lang.Object { } }
namespace Android.Gms.Analytics { public class GoogleAnalytics : Java.Lang.Object { } }
namespace Com.OneSignal.Abstractions { public class OSNotification : Java.Lang.Object { } }
namespace Java.Util.Logging { public class Logger : Java.Lang.Object { } }
namespace Java.Text { public class SimpleDateFormat : Java.Lang.Object { } }
namespace Java.Net { public class URLEncoder : Java.Lang.Object { } }
namespace Java.Security { public class MessageDigest : Java.Lang.Object { } }
namespace Org.Json { public class JSONObject : Java.Lang.Object { } }
