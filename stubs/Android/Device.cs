// Stand-in for the Android device and its activity manager: the host bridge that starts, drives and reads the app.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;

namespace Android.Runtime
{
    public static class Device
    {
        static readonly List<Activity> stack = new List<Activity>();
        static Activity pendingStarter;
        static int pendingRequestCode;

        static UiSynchronizationContext Ui => Looper.MainLooper.Context;

        /// <summary>The app's assembly (set by Launch).</summary>
        public static Assembly App { get; private set; }
        internal static string PackageName => App?.GetName().Name ?? "app";
        public static Activity Top { get { lock (stack) return stack.LastOrDefault(); } }
        public static IReadOnlyList<Activity> Stack { get { lock (stack) return stack.ToList(); } }
        /// <summary>Dialogs showing, oldest first (lock the list while reading from another thread).</summary>
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        public static List<string> Toasts { get; } = new List<string>();
        public static string LastToast { get { lock (Toasts) return Toasts.LastOrDefault(); } }
        public static List<string> Huds { get; } = new List<string>();
        public static string LastHud { get { lock (Huds) return Huds.LastOrDefault(); } }
        public static bool HudShowing { get; set; }
        public static Dictionary<int, Notification> Notifications { get; } = new Dictionary<int, Notification>();
        /// <summary>Intents no app class handles (view a URL, market://...), as started.</summary>
        public static List<Intent> StartedIntents { get; } = new List<Intent>();
        /// <summary>A camera/gallery/chooser intent started for a result, waiting for AnswerPending.</summary>
        public static Intent PendingForResult { get; private set; }
        // With the network off, the app's web requests and HTTP clients fail as they would on a device: they go through
        // a proxy that is not there.
        static bool networkConnected = true;
        public static bool NetworkConnected
        {
            get => networkConnected;
            set
            {
                networkConnected = value;
                System.Net.WebRequest.DefaultWebProxy = value ? null : new System.Net.WebProxy("http://127.0.0.1:9");
                System.Environment.SetEnvironmentVariable("https_proxy", value ? null : "http://127.0.0.1:9");
            }
        }
        public static List<Service> Services { get; } = new List<Service>();
        public static List<Exception> Errors { get; } = new List<Exception>();
        public static bool ExitEndsProcess { get; set; } = true;
        public static int? ExitCode { get; private set; }

        /// <summary>Raised on the UI thread after an activity's OnDestroy.</summary>
        internal static event Action<Activity> ActivityDestroyed;

        /// <summary>Starts the UI thread and the app's launcher activity (the one with MainLauncher = true).</summary>
        public static void Launch(Assembly app, Intent launchIntent = null)
        {
            App = app;
            Android.Content.Res.Resources.Init(app);
            var launcher = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("no activity with MainLauncher = true in " + app.GetName().Name);
            var intent = launchIntent ?? new Intent(Intent.ActionMain);
            if (intent.Component == null) intent.Component = new ComponentName(Application.Context, launcher);
            StartIntent(intent);
        }

        /// <summary>Runs an action on the UI thread and waits for it; its exception is rethrown here.</summary>
        public static void Run(Action action) => Ui.Send(_ => action(), null);
        public static T Run<T>(Func<T> func) { var result = default(T); Run(() => { result = func(); }); return result; }

        /// <summary>Waits until no UI work is queued or running and no async operation is in flight, for ~150 ms.</summary>
        public static bool WaitIdle(TimeSpan limit)
        {
            if (Looper.MainLooper.IsCurrent) throw new InvalidOperationException("WaitIdle on the UI thread");
            var clock = Stopwatch.StartNew();
            var idleSince = TimeSpan.MinValue;
            while (clock.Elapsed < limit)
            {
                if (Ui.Pending != 0) idleSince = TimeSpan.MinValue;
                else if (idleSince == TimeSpan.MinValue) idleSince = clock.Elapsed;
                else if (clock.Elapsed - idleSince >= TimeSpan.FromMilliseconds(150)) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        /// <summary>Back key: cancels the top dialog if it is cancelable, else OnBackPressed of the top activity.</summary>
        public static void Back() => Run(() =>
        {
            Dialog dialog;
            lock (Dialogs) dialog = Dialogs.LastOrDefault();
            if (dialog != null) { if (dialog.Cancelable) dialog.Cancel(); }
            else Top?.OnBackPressed();
        });

        /// <summary>Selects the top activity's options-menu item with this id (Android.Resource.Id.Home for the Up button).</summary>
        public static bool SelectMenuItem(int id) => Run(() =>
        {
            var top = Top ?? throw new InvalidOperationException("no activity");
            return top.OnOptionsItemSelected(top.OptionsMenu?.FindItem(id) ?? Android.Views.MenuInflater.MenuItemFor(id));
        });

        /// <summary>Starts an intent as the system would (from the application context).</summary>
        public static void StartIntent(Intent intent) => Start(intent, Application.Context, null);

        /// <summary>Taps a notification: starts its content intent.</summary>
        public static void TapNotification(int id)
        {
            Notification n;
            lock (Notifications) if (!Notifications.TryGetValue(id, out n)) throw new ArgumentException("no notification " + id);
            if ((n.Flags & NotificationFlags.AutoCancel) != 0) lock (Notifications) Notifications.Remove(id);
            n.ContentIntent?.Send();
        }

        /// <summary>Answers the pending camera/gallery intent with a file: gallery → data.Data = a content: uri of the file (as on a device), camera → file copied to ExtraOutput.</summary>
        public static void AnswerPending(string path) => Run(() =>
        {
            var intent = PendingForResult ?? throw new InvalidOperationException("no pending intent");
            var starter = pendingStarter;
            PendingForResult = null; pendingStarter = null;
            Intent data = null;
            if (ExternalHandler(intent) == "camera")
            {
                if (intent.GetParcelableExtra(MediaStore.ExtraOutput) is Android.Net.Uri output)
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(output.Path));
                    System.IO.File.Copy(path, output.Path, true);
                }
            }
            else data = new Intent().SetData(ContentResolver.Publish(path));
            starter?.PerformResult(pendingRequestCode, Result.Ok, data);
        });

        /// <summary>Delivers a GCM push to the app's GcmListenerService class (on the UI thread).</summary>
        public static void DeliverPush(string from, Bundle data)
        {
            var type = App.GetTypes().First(t => typeof(Android.Gms.Gcm.GcmListenerService).IsAssignableFrom(t) && !t.IsAbstract);
            Ui.Post(_ =>
            {
                var service = (Android.Gms.Gcm.GcmListenerService)Activator.CreateInstance(type, true);
                service.OnCreate();
                service.OnMessageReceived(from, data);
            }, null);
        }

        /// <summary>For tests: finishes all activities and stops services, clears what was shown and stored.</summary>
        // A reset ends the app as its process would end: services it starts on the way are not run.
        static bool resetting;

        public static void Reset()
        {
            resetting = true;
            Run(() =>
            {
                foreach (var a in Stack.AsEnumerable().Reverse())
                    try { a.IsFinishing = true; TearDown(a, false); } catch (Exception e) { Report(e); }
                List<Service> services;
                lock (Services) { services = Services.ToList(); Services.Clear(); }
                foreach (var s in services)
                    try { s.OnDestroy(); } catch (Exception e) { Report(e); }
            });
            DismissAll();
            lock (Toasts) Toasts.Clear();
            lock (Huds) Huds.Clear();
            HudShowing = false;
            lock (Notifications) Notifications.Clear();
            lock (StartedIntents) StartedIntents.Clear();
            lock (Errors) Errors.Clear();
            lock (AlarmManager.Alarms) AlarmManager.Alarms.Clear();
            PendingForResult = null; pendingStarter = null;
            ExitCode = null;
            NetworkConnected = true;
            SharedPreferences.ClearAll();
            Run(() => resetting = false);
        }

        /// <summary>Java's System.exit: records the code; ends this process when ExitEndsProcess, else the app's activities and dialogs are gone.</summary>
        public static void Exit(int code)
        {
            ExitCode = code;
            if (ExitEndsProcess) System.Environment.Exit(code);
            lock (stack) { foreach (var a in stack) a.IsFinishing = true; stack.Clear(); }
            DismissAll();
        }

        static void DismissAll()
        {
            List<Dialog> dialogs;
            lock (Dialogs) dialogs = Dialogs.ToList();
            dialogs.ForEach(d => d.Dismiss());
        }

        internal static void Report(Exception e)
        {
            Console.Error.WriteLine("[app] exception: " + e);
            lock (Errors) Errors.Add(e);
        }

        /// <summary>"camera" or "gallery" for intents the stand-in's pretend system apps handle, else null.</summary>
        internal static string ExternalHandler(Intent intent)
        {
            if (intent.Action == Intent.ActionChooser) intent = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent ?? intent;
            if (intent.Action == MediaStore.ActionImageCapture) return "camera";
            if (intent.Action == Intent.ActionPick || intent.Action == Intent.ActionGetContent) return "gallery";
            return null;
        }

        static Type AppType(Intent intent)
        {
            var c = intent.Component;
            return c == null ? null : c.Type ?? App?.GetType(c.ClassName) ?? Type.GetType(c.ClassName);
        }

        /// <summary>startActivity / startActivityForResult.</summary>
        internal static void Start(Intent intent, Context from, int? requestCode)
        {
            if (intent == null) throw new ArgumentNullException(nameof(intent));
            var type = AppType(intent);
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                if (type != null) throw new ActivityNotFoundException("not an activity: " + type);
                if (requestCode != null && from is Activity starter)
                {
                    PendingForResult = intent; pendingStarter = starter; pendingRequestCode = requestCode.Value;
                }
                else lock (StartedIntents) StartedIntents.Add(intent);
                return;
            }
            Ui.Post(_ => Create(type, intent, requestCode != null ? from as Activity : null, requestCode ?? -1), null);
        }

        static void Create(Type type, Intent intent, Activity starter, int requestCode)
        {
            if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0)
                foreach (var a in Stack.AsEnumerable().Reverse()) { a.IsFinishing = true; TearDown(a, false); }
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                var list = Stack.ToList();
                var at = list.FindLastIndex(a => a.GetType() == type);
                if (at >= 0) foreach (var a in list.Skip(at).Reverse()) { a.IsFinishing = true; TearDown(a, false); }
            }
            var previous = Top;
            if (previous != null && previous.Resumed) previous.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type, true);
            activity.Intent = intent;
            activity.Starter = starter;
            activity.RequestCode = requestCode;
            lock (stack) stack.Add(activity);
            activity.PerformCreate();
            if (!activity.IsFinishing)
            {
                activity.PerformResume();
                BuildMenu(activity);
            }
            if (previous != null && !previous.IsDestroyed && !previous.Stopped) previous.PerformStop();
        }

        internal static void BuildMenu(Activity activity)
        {
            var menu = Android.Views.MenuInflater.NewMenu(activity);
            if (activity.OnCreateOptionsMenu(menu)) { activity.OnPrepareOptionsMenu(menu); activity.OptionsMenu = menu; }
            else activity.OptionsMenu = null;
        }

        /// <summary>Activity.finish(): the activity is torn down after the current UI work item.</summary>
        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            Ui.Post(_ => TearDown(activity, true), null);
        }

        /// <summary>Pause, result to the starter, resume of the activity below (when <paramref name="back"/>), stop, destroy.</summary>
        static void TearDown(Activity activity, bool back)
        {
            if (activity.IsDestroyed) return;
            bool wasTop;
            lock (stack) { wasTop = stack.LastOrDefault() == activity; stack.Remove(activity); }
            if (activity.Resumed) activity.PerformPause();
            List<Dialog> dialogs;
            lock (Dialogs) dialogs = Dialogs.Where(d => d.Context == activity).ToList();
            dialogs.ForEach(d => d.Dismiss());
            if (back && activity.Starter != null && activity.RequestCode >= 0)
                activity.Starter.PerformResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            // The activity below comes back after the work already queued (an activity started with this finish goes on top first).
            if (back && wasTop) Ui.Post(_ =>
            {
                var top = Top;
                if (top == null || top.Resumed || top.IsFinishing) return;
                if (top.Stopped) top.PerformRestart();
                top.PerformResume();
            }, null);
            if (!activity.Stopped) activity.PerformStop();
            activity.PerformDestroy();
            ActivityDestroyed?.Invoke(activity);
        }

        static Type ServiceType(Intent intent)
        {
            var type = AppType(intent);
            return type != null && typeof(Service).IsAssignableFrom(type) ? type : null;
        }

        internal static ComponentName StartService(Intent intent)
        {
            var type = ServiceType(intent);
            if (type == null || resetting) return null;
            Ui.Post(_ =>
            {
                Service service;
                lock (Services) service = Services.FirstOrDefault(s => s.GetType() == type);
                if (service == null)
                {
                    service = (Service)Activator.CreateInstance(type, true);
                    lock (Services) Services.Add(service);
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, ++service.StartId);
            }, null);
            return intent.Component;
        }

        internal static bool StopService(Intent intent)
        {
            var type = ServiceType(intent);
            Service service;
            lock (Services) service = Services.FirstOrDefault(s => s.GetType() == type);
            if (service == null) return false;
            StopService(service);
            return true;
        }

        internal static void StopService(Service service) => Ui.Post(_ =>
        {
            bool running;
            lock (Services) running = Services.Remove(service);
            if (running) service.OnDestroy();
        }, null);

        /// <summary>Delivers a broadcast to its receiver class (on the UI thread); the app registers no receivers for actions.</summary>
        internal static void SendBroadcast(Intent intent, Context context)
        {
            var type = AppType(intent);
            if (type != null && typeof(BroadcastReceiver).IsAssignableFrom(type))
                Ui.Post(_ => ((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(context, intent), null);
        }
    }
}
