/*
 * Runs as a started Android service that waits five minutes on a worker thread, then posts a
 * notification that opens MainActivity and stops the service. OnStartCommand starts the wait,
 * Buat_notif builds and posts the notification, and OnDestroy sets the shared volatile flag that
 * the waiting thread checks after it wakes. alarmKu can schedule a one-shot broadcast to
 * AlarmReceiver one second ahead. MD5Hash is a standalone static helper that turns text into a
 * lowercase hex digest.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using RalriRa.KumpulanClass;
using Android.Media;
using System.Threading;
using System.Security.Cryptography;

namespace RalriRa
{
    [Service]
    public class BidbalangService : Service
    {
        /// <summary>
        /// Log tag built from the class name, giving "X:BidbalangService"; OnDestroy uses it.
        /// </summary>
        static readonly string TAG = "X:" + typeof(BidbalangService).Name;
        static readonly int TimerWait = 4000;

        Context mContext = Android.App.Application.Context;


        DefaultClass defaultData = new DefaultClass();

        Timer _timer;
        // Set in OnDestroy, so a wait thread that wakes after it posts nothing.
        volatile bool dihentikan;

        /// <summary>
        /// Returning null means clients cannot bind; the service only runs when started.
        /// </summary>
        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }

        int temp;

        /// <summary>
        /// Each start call spawns its own waiting thread. If the service is started twice, the
        /// first thread to finish calls StopSelf, OnDestroy sets the flag, and the later thread
        /// then skips its notification.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            base.OnStartCommand(intent, flags, startId);

            var t = new Thread(() => {
                // 300000 ms is five minutes; only this worker thread is blocked, not the main
                // thread.
                Thread.Sleep(300000);
                if (dihentikan) return;
                Buat_notif("Dapatkan Skor Tertinggi", "Kamu sudah bisa tekan tombol Bid, ayo tunggu apa lagi","bidbalang","0");
                    
                // StopSelf without a start id stops the service no matter how many starts are
                // pending, which leads to OnDestroy.
                StopSelf();
            });
            t.Start();

            // Sticky lets the system recreate the service after killing it and call this again,
            // possibly with a null intent; the intent is not read here.
            return StartCommandResult.Sticky;
        }

        private void Buat_notif(String judul, String isi, String pergiKe, String id_produk)
        {
            var resultIntent = new Intent(this, typeof(MainActivity));
            // The extra is packed as "target|id"; the call above yields "bidbalang|0".
            resultIntent.PutExtra("pergiKe", pergiKe + "|" + id_produk);
            
            // Request code 0 with OneShot makes the pending intent usable for a single launch.
            var resultPendingIntent = PendingIntent.GetActivity(this, 0, resultIntent, PendingIntentFlags.OneShot);

            var builder = new Notification.Builder(this)
            .SetContentIntent(resultPendingIntent)
            .SetContentTitle(judul)
            .SetContentText(isi)
            .SetSmallIcon(Resource.Drawable.Notifikasi);
            
            builder.SetDefaults(NotificationDefaults.Vibrate | NotificationDefaults.Sound);
            Notification notification = builder.Build();

            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

            // The fixed id 0 means each new notification replaces the previous one with that id
            // instead of stacking.
            notificationManager.Notify(0, notification);

        }

        private void alarmKu(String judul, String pesan)
        {
            Intent myIntent = new Intent(this, typeof(AlarmReceiver));
            myIntent.PutExtra("title",judul);
            myIntent.PutExtra("message",pesan);

            // UpdateCurrent with request code 0 reuses an existing matching pending intent and
            // replaces its title and message extras.
            var pendingIntent = PendingIntent.GetBroadcast(this, 0, myIntent, PendingIntentFlags.UpdateCurrent);
            var alarmManager = GetSystemService(Context.AlarmService).JavaCast<AlarmManager>();
            // ElapsedRealtime counts from boot and does not wake a sleeping device; the broadcast
            // fires about 1000 ms after this call.
            alarmManager.Set(AlarmType.ElapsedRealtime, Android.OS.SystemClock.ElapsedRealtime() + 1000, pendingIntent);

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The wait thread reads this flag only once, after its sleep, so it blocks the
            // notification only when it is set within those five minutes.
            dihentikan = true;

            if (_timer != null)
                _timer.Dispose();
            _timer = null;

            Log.Debug(TAG, "SimpleService destroyed at {0}.", DateTime.UtcNow);
        }

        /// <summary>
        /// Encodes the text as ASCII, so .NET maps any non-ASCII character to '?' before hashing.
        /// The 16-byte digest becomes 32 lowercase hex characters.
        /// </summary>
        public static String MD5Hash(String text)
        {
            MD5CryptoServiceProvider x = new
            System.Security.Cryptography.MD5CryptoServiceProvider();

            //Perhitungkan Hash dari karakter
            x.ComputeHash(System.Text.Encoding.ASCII.GetBytes(text));

            // Hash holds the result of the ComputeHash call above, which is the same bytes that
            // call returned.
            byte[] bytes = x.Hash;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int k = 0; k < bytes.Length; k++)
            {
                //Buat string HEX
                sb.Append(bytes[k].ToString("x2"));
            }

            return sb.ToString();
        }
    }
}
