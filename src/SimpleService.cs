/*
 * Runs in the background and turns server data into system notifications. OnStartCommand starts a
 * worker thread that loads preferences, awaits the device IP into defaultData, initialises
 * OneSignal and then enters fungsi_trhead, which loops for the life of that thread. Each pass does
 * two checks. A GET asks whether an order change is pending; if so it posts a notification and
 * calls an acknowledge endpoint. If a user name is stored, a form POST with a hashed login lists
 * that user's notifications, and each one is marked read and shown. Every notification opens
 * MainActivity with the page and product id packed into one extra.
 */
using System;
using System.Collections.Generic;
using Models = RalriRa;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Util;
using Android.OS;
using Android.Support.V4.App;
using System.Net;
using System.IO;
using System.Text;
using System.Net.Http;
using System.Security.Cryptography;
using Newtonsoft.Json;
using RalriRa.KumpulanClass;

namespace RalriRa
{
    [Service]
    public class SimpleService : Service
    {
        Context mContext = Application.Context;
        /// <summary>
        /// Shared by the start thread and the loop: AmbilAlamatIP fills ipAddress, and every POST
        /// reads the header name and value, site link, API path and application name from here.
        /// </summary>
        private DefaultClass defaultData = new DefaultClass();
        static readonly string TAG = "X:" + typeof(SimpleService).Name;
        static readonly int TimerWait = 4000;
        /// <summary>
        /// Starts at 0 and is pre-incremented, so the first notification uses 1. It serves as both
        /// the pending-intent request code and the notification id, which keeps earlier
        /// notifications and their intents from being replaced.
        /// </summary>
        int notificationId;
        Timer _timer;
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            // Returning null means clients can only start this service, never bind to it.
            return null;
        }
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            base.OnStartCommand(intent, flags, startId);
            // The work runs off the main thread. The IP lookup is awaited before the loop starts
            // because each POST sends defaultData.ipAddress.
            new Thread(async () => {
                new AppPreferences(mContext);

                await defaultData.AmbilAlamatIP();
                
                Com.OneSignal.OneSignal.Init();

                fungsi_trhead();
            }).Start();
            // Sticky asks the system to restart the service if it is killed.
            return StartCommandResult.Sticky;
        }
        void Buat_notif(String judul, String isi, String pergiKe, String id_produk)
        {
            Intent i = new Intent(this, typeof(MainActivity));
            // Page and product id travel as a single "page|id" string; for example page "detail"
            // and id "7" give "detail|7", and the order-change notification, which passes empty
            // strings, sends "|".
            i.PutExtra("pergiKe", pergiKe + "|" + id_produk);
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, ++notificationId,
                i, PendingIntentFlags.OneShot);
            Notification.Builder builder = new Notification.Builder(this)
             .SetContentIntent(pendingIntent)
             .SetContentTitle(judul)
             .SetContentText(isi)
             .SetSmallIcon(Resource.Drawable.logo);
            builder.SetDefaults(NotificationDefaults.Sound | NotificationDefaults.Vibrate);
            Notification notification = builder.Build();
            NotificationManager manager = GetSystemService(Context.NotificationService) as NotificationManager;
            manager.Notify(notificationId, notification);
        }
        async void fungsi_trhead()
        {
            // The condition is always true, so the loop never exits on its own.
            while (1 > 0)
            {
                // Preferences are read again on each pass, so a change of user between passes
                // takes effect on the next one.
                AppPreferences prefs = new AppPreferences(mContext);                
                var url = "https://www.shop.example/store_2/api.php/cek_poke/mbr_telrizo/"+ prefs.getNamaUser();
                var url2 = "https://www.shop.example/store_2/api.php/cek_perubahan_pesanan/tb_notif_transaksi/" + prefs.getNamaUser();
                string data;
                try
                {
                    // If the request fails, FetchUserAsync returns a fallback with status "0", so
                    // no notification is raised.
                    data = await FetchUserAsync(url2);
                    Models.AmbilKeterangan dataAmbil = JsonConvert.DeserializeObject<Models.AmbilKeterangan>(data);
                    if (dataAmbil.status == "1")
                    {
                        Buat_notif("Admin IxvoVia", dataAmbil.keterangan, "", "");
                        // The acknowledge call is made only after the notification has been
                        // posted, and its response is ignored.
                        url2 = "https://www.shop.example/store_2/api.php/ubah_status_notif_pesanan/tb_notif_transaksi/" + prefs.getNamaUser();
                        var data2 = await FetchUserAsync(url2);
                    }
                }
                catch { }
                // With no stored user name, the whole authenticated check is skipped for this
                // pass.
                if (prefs.getNamaUser() != "")
                {
                    // hashLogin is MD5(MD5(username) + loginCode), in lowercase hex. For user "a"
                    // with code "c", the 32-digit hash of "a" gets "c" appended and is hashed
                    // again.
                    String passLog = MD5Hash(prefs.getNamaUser()).ToLower();
                    passLog += prefs.getLoginCode();
                    passLog = MD5Hash(passLog).ToLower();

                    var values = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("function", "cekNotifikasi"),
                        new KeyValuePair<string, string>("username", prefs.getNamaUser()),
                        new KeyValuePair<string, string>("hashLogin", passLog),
                        new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
                        new KeyValuePair<string, string>("browser", defaultData.application)
                    };


                    try
                    {
                    var content = new FormUrlEncodedContent(values);

                    // A new client is created for each request and disposed when the try block
                    // ends.
                    using var client = new HttpClient();

                    client.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);
                    using var responses = await client.PostAsync(defaultData.linkWebsite + defaultData.linkApi, content);
                    var responseString = await responses.Content.ReadAsStringAsync();
                    Models.IxvoviaClass root = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.IxvoviaClass>(responseString);
                    // Only the first element of hasil is read. If hasil is empty or any part is
                    // missing, an exception is thrown and caught, and the rest of this pass is
                    // skipped.
                    if (root.ixvovia.hasil[0].dataNotif.Count > 0)
                    {
                        for (var i = 0; i < root.ixvovia.hasil[0].dataNotif.Count; i++)
                        {
                            // Each item is posted back by its id as bacaNotifikasi before it is
                            // shown. The reply is not checked, but if the POST throws, the
                            // remaining items are dropped.
                            var values2 = new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>("function", "bacaNotifikasi"),
                                new KeyValuePair<string, string>("username", prefs.getNamaUser()),
                                new KeyValuePair<string, string>("hashLogin", passLog),
                                new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
                                new KeyValuePair<string, string>("browser", defaultData.application),
                                new KeyValuePair<string, string>("id", root.ixvovia.hasil[0].dataNotif[i].id)
                            };


                            var content2 = new FormUrlEncodedContent(values2);

                            using var client2 = new HttpClient();

                            client2.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);
                            using var responses2 = await client2.PostAsync(defaultData.linkWebsite + defaultData.linkApi, content2);
                            Buat_notif(root.ixvovia.hasil[0].dataNotif[i].judul, root.ixvovia.hasil[0].dataNotif[i].isi, root.ixvovia.hasil[0].dataNotif[i].halaman, root.ixvovia.hasil[0].dataNotif[i].id_produk);
                        }
                    }

                    root = null;
                    }
                    catch { }
                    passLog = null;
                }

                // The thread sleeps 3,600,000 ms, one hour, between passes.
                Thread.Sleep(3600000);
            }
        }
        /// <summary>
        /// Schedules an AlarmReceiver broadcast one second from now on the elapsed-realtime clock.
        /// Because the request code is fixed at 0 and UpdateCurrent is set, a later call replaces
        /// the title and message of a pending one.
        /// </summary>
        void alarmKu(String judul, String pesan)
        {
            Intent notificationIntent = new Intent(this, typeof(AlarmReceiver));
            notificationIntent.PutExtra("title",judul);
            notificationIntent.PutExtra("message",pesan);
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(this, 0, notificationIntent, PendingIntentFlags.UpdateCurrent);
            this.GetSystemService(AlarmService).JavaCast<AlarmManager>()
                .Set(AlarmType.ElapsedRealtime, SystemClock.ElapsedRealtime() + 1000, pendingIntent);
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            _timer?.Dispose();
            _timer = null;
            Log.Debug(TAG, "SimpleService destroyed at {0}.", DateTime.UtcNow);
        }

        /// <summary>
        /// Does a blocking-style GET and returns the whole response body as text. Any exception
        /// returns a single-quoted JSON fallback, which Newtonsoft parses, with status "0".
        /// </summary>
        private async System.Threading.Tasks.Task<String> FetchUserAsync(String url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";
                using (var response = await request.GetResponseAsync())
                {
                    using (var stream = new StreamReader(response.GetResponseStream()))
                    {
                        return stream.ReadToEnd();
                    }
                }
            }
            catch
            {
                return "{'status':'0','keterangan':'Notif tidak aktif'}";
            }

        }
        /// <summary>
        /// Encodes the text as ASCII, so non-ASCII characters become '?', and returns the 16-byte
        /// digest as 32 hex digits. "x2" already produces lowercase, so the callers' ToLower leaves
        /// the result unchanged.
        /// </summary>
        public static string MD5Hash(string text)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            //run hash
            md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }
    }
}
