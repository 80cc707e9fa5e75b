// Stand-in for Android.OS of Mono.Android (main looper thread, Handler, Bundle, clocks, storage paths).
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>The UI thread's SynchronizationContext: one queue, one thread; counts queued, running and async-void work.</summary>
    sealed class UiSynchronizationContext : SynchronizationContext
    {
        readonly Queue<(SendOrPostCallback cb, object state, ManualResetEventSlim done, Exception[] error)> queue = new Queue<(SendOrPostCallback, object, ManualResetEventSlim, Exception[])>();
        readonly object gate = new object();
        int running, operations;
        public Thread Thread { get; }

        public UiSynchronizationContext()
        {
            Thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            Thread.Start();
        }

        /// <summary>Items queued or running plus async operations in flight.</summary>
        // Async operations count as work, except a screen's endless polling loop (a countdown): operations that started
        // more than 3 s ago while the queue keeps running their steps (one at least every 2 s) leave the app waiting
        // for the user, not busy.
        public int Pending
        {
            get
            {
                lock (gate)
                {
                    var now = DateTime.UtcNow;
                    var polling = now - lastStarted >= TimeSpan.FromSeconds(3) && now - lastRan < TimeSpan.FromSeconds(2);
                    return queue.Count + running + (polling ? 0 : operations);
                }
            }
        }
        DateTime lastRan;
        DateTime lastStarted;

        public override void Post(SendOrPostCallback d, object state) { lock (gate) { queue.Enqueue((d, state, null, null)); Monitor.PulseAll(gate); } }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread) { d(state); return; }
            var error = new Exception[1];
            using (var done = new ManualResetEventSlim())
            {
                lock (gate) { queue.Enqueue((d, state, done, error)); Monitor.PulseAll(gate); }
                done.Wait();
            }
            if (error[0] != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error[0]).Throw();
        }

        public override void OperationStarted() { Interlocked.Increment(ref operations); lastStarted = DateTime.UtcNow; }
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                (SendOrPostCallback cb, object state, ManualResetEventSlim done, Exception[] error) item;
                lock (gate)
                {
                    while (queue.Count == 0) Monitor.Wait(gate);
                    item = queue.Dequeue();
                    running++;
                }
                try { item.cb(item.state); }
                catch (Exception e)
                {
                    // An exception from a posted callback is handed to Device.Report and the loop
                    // goes on, unlike Android, where an uncaught exception on the main thread ends
                    // the app.
                    if (item.error != null) item.error[0] = e;
                    else Device.Report(e);
                }
                finally
                {
                    lock (gate) { running--; lastRan = DateTime.UtcNow; }
                    item.done?.Set();
                }
            }
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        static Looper main;
        static readonly object gate = new object();
        internal UiSynchronizationContext Context { get; }
        Looper(UiSynchronizationContext context) { Context = context; }

        /// <summary>
        /// The main looper runs on a background thread named "main" that starts on first access,
        /// unlike Android, where the main looper runs on the process's own main thread.
        /// </summary>
        public static Looper MainLooper { get { lock (gate) return main ?? (main = new Looper(new UiSynchronizationContext())); } }
        internal bool IsCurrent => System.Threading.Thread.CurrentThread == Context.Thread;
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        public Handler() : this(Looper.MainLooper) { }
        /// <summary>
        /// A null looper falls back to the main looper here, whereas Android throws when given
        /// null.
        /// </summary>
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        public bool Post(Action action) { looper.Context.Post(_ => action(), null); return true; }
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) foreach (var kv in b.Map) Map[kv.Key] = kv.Value; }

        public object Get(string key) => Map.TryGetValue(key, out var v) ? v : null;
        T Get<T>(string key, T def) => Map.TryGetValue(key, out var v) && v is T t ? t : def;

        public void PutString(string key, string value) => Map[key] = value;
        public void PutInt(string key, int value) => Map[key] = value;
        public void PutLong(string key, long value) => Map[key] = value;
        public void PutBoolean(string key, bool value) => Map[key] = value;
        public void PutDouble(string key, double value) => Map[key] = value;

        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public double GetDouble(string key) => Get(key, 0d);
        public double GetDouble(string key, double defaultValue) => Get(key, defaultValue);
    }

    public interface IBinder : IJavaObject { }

    public static class SystemClock
    {
        static readonly System.Diagnostics.Stopwatch Boot = System.Diagnostics.Stopwatch.StartNew();
        /// <summary>
        /// Counts milliseconds since this class was first used, not since device boot as on
        /// Android.
        /// </summary>
        public static long ElapsedRealtime() => Boot.ElapsedMilliseconds;
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        /// <summary>Root of the pretend external storage: a writable folder under the temp directory.</summary>
        internal static string Root
        {
            get
            {
                var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-stand-in-" + System.Diagnostics.Process.GetCurrentProcess().Id, "sdcard");
                System.IO.Directory.CreateDirectory(root);
                return root;
            }
        }
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var dir = System.IO.Path.Combine(Root, type ?? "");
            // Creates the folder, unlike Android, which returns the path without creating it.
            System.IO.Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }
    }
}
