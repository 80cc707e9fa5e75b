// Stand-in for Android.App of Mono.Android (activities, dialogs, fragments, services, notifications, attributes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public class Application : ContextWrapper
    {
        static Context context;
        /// <summary>The application context; usable before any activity exists.</summary>
        public static Context Context { get { lock (typeof(Application)) return context ?? (context = new Application()); } }
    }

    public class ActionBar : Java.Lang.Object
    {
        readonly Activity activity;
        string title;
        internal ActionBar(Activity activity) { this.activity = activity; }
        public string Title { get => title ?? activity.Title; set => title = value; }
        public bool DisplayHomeAsUpEnabled { get; private set; }
        public bool HomeButtonEnabled { get; private set; }
        public int Icon { get; private set; }
        public void SetDisplayHomeAsUpEnabled(bool value) => DisplayHomeAsUpEnabled = value;
        public void SetHomeButtonEnabled(bool value) => HomeButtonEnabled = value;
        public void SetIcon(int resId) => Icon = resId;
    }

    public class Activity : ContextWrapper
    {
        internal Activity Starter;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Resumed, Stopped;
        string title;
        ActionBar actionBar;
        Window window;
        FragmentManager fragmentManager;

        public Intent Intent { get; set; }
        public string Title
        {
            get => title ?? (title = GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? GetType().Name);
            set => title = value;
        }
        public virtual ActionBar ActionBar => actionBar ?? (actionBar = new ActionBar(this));
        public Window Window => window ?? (window = new Window(this));
        public IWindowManager WindowManager => WindowManagerImpl.Instance;
        public FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this));
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        /// <summary>The view set by SetContentView (for the host).</summary>
        public View ContentView { get; private set; }
        /// <summary>The options menu built by OnCreateOptionsMenu (for the host).</summary>
        public IMenu OptionsMenu { get; internal set; }
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed { get; internal set; }

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));
        public virtual void SetContentView(View view) => ContentView = view;
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => SetContentView(view);
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrent) action();
            else Looper.MainLooper.Context.Post(_ => action(), null);
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.Start(intent, this, requestCode);
        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void Finish() => Device.Finish(this);
        public virtual void OnBackPressed() => Finish();
        public void InvalidateOptionsMenu() => Device.BuildMenu(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        // Lifecycle entry points for the stand-in's activity manager (Device).
        internal void PerformCreate() { OnCreate(null); OnStart(); OnPostCreate(null); }
        internal void PerformResume() { Resumed = true; OnResume(); OnPostResume(); }
        internal void PerformRestart() { Stopped = false; OnRestart(); OnStart(); }
        internal void PerformPause() { Resumed = false; OnPause(); }
        internal void PerformStop() { Stopped = true; OnStop(); }
        internal void PerformDestroy() { IsDestroyed = true; OnDestroy(); }
        internal void PerformResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        Window window;
        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        /// <summary>The dialog's view tree (for the host).</summary>
        public View ContentView { get; protected set; }
        public string Title { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }
        public Window Window => window ?? (window = new Window(Context));

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));
        public virtual void SetContentView(View view) => ContentView = view;
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);
        public void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// The body is empty, so unlike Android an outside touch is never configured to cancel the
        /// dialog.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public virtual void SetTitle(string title) => Title = title;

        public virtual void Show() { lock (Device.Dialogs) if (!IsShowing) { IsShowing = true; Device.Dialogs.Add(this); } }
        public virtual void Dismiss() { lock (Device.Dialogs) { IsShowing = false; Device.Dialogs.Remove(this); } }
        public virtual void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1, ButtonNegative = -2, ButtonNeutral = -3;
        internal string Message;
        internal View CustomView;
        internal readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context) : base(context) { }

        public void SetMessage(string message) { Message = message; ContentView = null; }
        public override void Show() { Build(); base.Show(); }

        static int ButtonId(int which) => which == ButtonPositive ? Android.Resource.Id.Button1 : which == ButtonNegative ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;

        /// <summary>Lays out title, message, custom view and buttons as views the host can read and tap.</summary>
        View Build()
        {
            if (ContentView != null) return ContentView;
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (Title != null) root.AddView(new TextView(Context) { Id = Android.Resource.Id.Title, Text = Title });
            if (Message != null) root.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = Message });
            if (CustomView != null) root.AddView(CustomView);
            foreach (var which in new[] { ButtonPositive, ButtonNegative, ButtonNeutral })
                if (Buttons.TryGetValue(which, out var b))
                {
                    var button = new Button(Context) { Id = ButtonId(which), Text = b.text };
                    button.Click += (s, e) => { b.handler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); };
                    root.AddView(button);
                }
            return ContentView = root;
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { Context = context; dialog = new AlertDialog(context); }
            public Context Context { get; }
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetView(View view) { dialog.CustomView = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[ButtonPositive] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[ButtonNegative] = (text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[ButtonNeutral] = (text, handler); return this; }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialogStyle Style { get; private set; }
        public void SetProgressStyle(ProgressDialogStyle style) => Style = style;
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
        public Bundle Arguments { get; set; }
        public View View { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroy() { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        internal readonly List<(int container, Fragment fragment)> Added = new List<(int, Fragment)>();
        internal FragmentManager(Activity activity) { this.activity = activity; }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>
        /// Unlike Android, where an added fragment only moves as far through its lifecycle as its
        /// host activity, this stub runs OnCreate through OnResume at once, whatever state the
        /// activity is in.
        /// </summary>
        internal void Attach(int containerId, Fragment fragment)
        {
            var container = activity.FindViewById<ViewGroup>(containerId);
            fragment.Activity = activity;
            fragment.OnCreate(null);
            var view = fragment.OnCreateView(LayoutInflater.From(activity), container, null);
            fragment.View = view;
            if (view != null && container != null) container.AddView(view);
            fragment.OnActivityCreated(null);
            fragment.OnStart();
            fragment.OnResume();
            Added.Add((containerId, fragment));
        }

        internal void Detach(Fragment fragment)
        {
            var i = Added.FindIndex(a => a.fragment == fragment);
            if (i < 0) return;
            var containerId = Added[i].container;
            Added.RemoveAt(i);
            fragment.OnPause();
            fragment.OnStop();
            if (fragment.View != null) activity.FindViewById<ViewGroup>(containerId)?.RemoveView(fragment.View);
            fragment.OnDestroy();
            fragment.View = null;
            fragment.Activity = null;
        }

        internal void Replace(int containerId, Fragment fragment)
        {
            foreach (var old in Added.Where(a => a.container == containerId).Select(a => a.fragment).ToList()) Detach(old);
            activity.FindViewById<ViewGroup>(containerId)?.RemoveAllViews();
            Attach(containerId, fragment);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) { ops.Add(() => manager.Attach(containerViewId, fragment)); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { ops.Add(() => manager.Replace(containerViewId, fragment)); return this; }
        /// <summary>Runs the operations on the UI thread after the current work item, as Android does.</summary>
        public int Commit() { var list = ops.ToList(); Looper.MainLooper.Context.Post(_ => list.ForEach(op => op()), null); return 0; }
    }

    public enum StartCommandResult { Sticky = 1, NotSticky = 2 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract class Service : ContextWrapper
    {
        internal int StartId;
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnDestroy() { }
        public void StopSelf() => Device.StopService(this);
        public void StopSelf(int startId) { if (startId == StartId) StopSelf(); }
    }

    /// <summary>Runs OnHandleIntent on a worker thread for each start, then stops itself.</summary>
    public abstract class IntentService : Service
    {
        protected IntentService() { }
        protected IntentService(string name) { }
        protected abstract void OnHandleIntent(Intent intent);
        public override IBinder OnBind(Intent intent) => null;
        /// <summary>
        /// Android's IntentService handles intents one at a time on a single worker thread. This
        /// stub starts a separate Task.Run for each start, so several OnHandleIntent calls can
        /// overlap.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            var ui = Looper.MainLooper.Context;
            ui.OperationStarted();
            System.Threading.Tasks.Task.Run(() =>
            {
                try { OnHandleIntent(intent); }
                catch (Exception e) { Device.Report(e); }
                finally { ui.OperationCompleted(); StopSelf(startId); }
            });
            return StartCommandResult.NotSticky;
        }
    }

    [Flags] public enum PendingIntentFlags { OneShot = 1073741824, UpdateCurrent = 134217728 }

    enum PendingIntentKind { Activity, Service, Broadcast }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Context context, Intent intent, PendingIntentKind kind) { Context = context; Intent = intent; Kind = kind; }
        public Context Context { get; }
        /// <summary>The intent it starts (for the host).</summary>
        public Intent Intent { get; }
        internal PendingIntentKind Kind { get; }
        /// <summary>
        /// Unlike Android, this stub ignores requestCode and flags: it copies the intent and never
        /// reuses or updates an existing pending intent, so UpdateCurrent and OneShot have no
        /// effect.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, new Intent(intent), PendingIntentKind.Activity);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, new Intent(intent), PendingIntentKind.Service);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, new Intent(intent), PendingIntentKind.Broadcast);

        public void Send()
        {
            switch (Kind)
            {
                case PendingIntentKind.Activity: Device.StartIntent(Intent); break;
                case PendingIntentKind.Service: Device.StartService(Intent); break;
                default: Device.SendBroadcast(Intent, Context); break;
            }
        }
    }

    [Flags] public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }
    [Flags] public enum NotificationFlags { AutoCancel = 16 }

    public class Notification : Java.Lang.Object
    {
        public string ContentTitle { get; internal set; }
        public string ContentText { get; internal set; }
        public PendingIntent ContentIntent { get; set; }
        public int Icon { get; set; }
        public int Number { get; set; }
        public NotificationDefaults Defaults { get; set; }
        public NotificationFlags Flags { get; set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { n.ContentText = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
            public Builder SetNumber(int number) { n.Number = number; return this; }
            public Builder SetDefaults(NotificationDefaults defaults) { n.Defaults = defaults; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel; return this; }
            public Notification Build() => n;
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        public void Notify(int id, Notification notification) { lock (Device.Notifications) Device.Notifications[id] = notification; }
    }

    public enum AlarmType { ElapsedRealtime = 3 }

    /// <summary>Alarms are kept (for the host to read); they do not fire on their own.</summary>
    public class AlarmManager : Java.Lang.Object
    {
        internal static readonly AlarmManager Instance = new AlarmManager();
        public static List<(AlarmType type, long triggerAt, PendingIntent operation)> Alarms { get; } = new List<(AlarmType, long, PendingIntent)>();
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) { lock (Alarms) Alarms.Add((type, triggerAtMillis, operation)); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }
}
