/*
 * Runs a timed quiz screen. If the device is online, it starts four unawaited async tasks: one
 * stores the server's date and time in preferences, one shows the top-three ranking and the user's
 * score, and two poll an external countdown service. The long poll shows the overall minutes and
 * seconds left. When that countdown ends, it reports the timeout to the server and moves to
 * TimTunggu. The short poll loads the question on its first pass and shows the seconds left to
 * answer. Three buttons get shuffled images, and a tap turns its image back into answer 1–3 and
 * submits it with a fresh token and a composed user key. Network failures hand off to
 * InternetReconnect or MainActivity and finish this screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Widget;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Threading.Tasks;
using AndroidHUD;
using Android.Views;
using Android.Support.V7.Widget;
using System.Security.Cryptography;
using static Android.Provider.UserDictionary;
using System.Text;
using Android.Util;
using Java.Net;
using Android.Net;
using RalriRa.Resources.Model;
using Android.Graphics;

namespace RalriRa
{
    [Activity(Label = "TOMBOL INDONESIA MAKMUR")]
    public class TIM : Activity
    {
        /// <summary>
        /// Filled from the server reply in ambilTanggal; the date fields arrive as strings and are
        /// parsed there with Int32.Parse.
        /// </summary>
        TanggalWaktu tanggalWaktu = new TanggalWaktu();
        UserData data1 = new UserData();
        /// <summary>
        /// Application context rather than the activity; OnCreate builds AppPreferences from it.
        /// </summary>
        Context mContext = Android.App.Application.Context;
        /// <summary>
        /// Passed by value into hitungMundur, whose parameter of the same name is what the loop
        /// clears, so this field itself keeps its value.
        /// </summary>
        bool check = true;
        /// <summary>
        /// Shared by every token request in this class; each request overwrites it, so the one that
        /// finished last supplies the value used in the next URL built.
        /// </summary>
        string tokenMd5 = "";
        /// <summary>
        /// hitungMundurMini's parameter shadows this field, and the button handlers there capture
        /// that parameter, so a tap stops the mini loop while this field stays true.
        /// </summary>
        bool checkMini = true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The layout must be set before any of the methods started below call FindViewById.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TIM);
            AppPreferences ap = new AppPreferences(this.mContext);
            AmbilWaktu waktu = new AmbilWaktu();
            // Zero tells hitungMundurMini to fetch the question after its first successful poll;
            // it is passed by value, so the loop's change to 1 stays inside that method.
            int x = 0;
            // The four calls below are async void and are not awaited. They all start at once on
            // the UI thread and interleave at each await, so no completion order is fixed.
            if (isOnline())
            {
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                ambilTanggal(ap);
                ambil_peringkat(ap);
                hitungMundur(check, ap);
                hitungMundurMini(checkMini, ap, x);
            }
            else
            {
                // An offline start goes straight back to MainActivity instead of trying any
                // request.
                internetDropDialog();
            }
        }

        public bool isOnline()
        {
            // ActiveNetworkInfo is null when no network is active, for example in airplane mode,
            // so both checks are needed to return false safely.
            var cm = (ConnectivityManager)GetSystemService(ConnectivityService);
            var netInfo = cm.ActiveNetworkInfo;
            return (netInfo != null && netInfo.IsConnected);
        }

        public void internetDropDialog()
        {
            // No dialog is shown: MainActivity is started, and Finish keeps Back from returning to
            // this screen.
            StartActivity(typeof(MainActivity));
            Finish();
        }

        /// <summary>
        /// Performs a GET and returns the body as text. It differs from FetchUserAsync by turning a
        /// 504 or 404 into a small JSON reply with errorMessage, so callers see an expired or
        /// never-set countdown as a normal result. Any other WebException is rethrown for the
        /// caller's catch.
        /// </summary>
        async Task<string> TimerAsync(string url)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "GET";
                // Both using blocks dispose the response and reader even if ReadToEnd throws.
                using (HttpWebResponse response = (HttpWebResponse)(await httpRequest.GetResponseAsync()))
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                HttpWebResponse errorResponse = e.Response as HttpWebResponse;
                // With an HTTP reply this is the HttpStatusCode name; for example, a 404 gives
                // "NotFound" and a 504 gives "GatewayTimeout". Without a reply it is the
                // WebExceptionStatus name, such as a connect failure.
                string status = errorResponse != null ? errorResponse.StatusCode.ToString() : e.Status.ToString();
                if (status == "GatewayTimeout")
                {
                    errorResponse.Close();
                    // Json.NET accepts single-quoted JSON, so this deserializes into CekTimer with
                    // errorMessage set to the text that the polling loops compare against.
                    return "{'errorMessage':'504: timer timed out'}";
                }
                else if (status == "NotFound")
                {
                    errorResponse.Close();
                    return "{'errorMessage':'404: timer has never been set'}";
                }
                else
                {
                    // A bare throw keeps the original stack trace and exception type, so callers'
                    // catch (WebException) still matches.
                    throw;
                }
            }
        }

        /// <summary>
        /// Plain GET returning the body; unlike TimerAsync it maps no status codes, so every
        /// failure, including 404, reaches the caller as an exception.
        /// </summary>
        async Task<string> FetchUserAsync(string url)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "GET";
                using (HttpWebResponse response = (HttpWebResponse)(await httpRequest.GetResponseAsync()))
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the server's current date and time and stores it twice in preferences. A network
        /// failure sends the user to the reconnect screen with "TimTunggu" as the activity name. A
        /// non-numeric field makes Int32.Parse throw FormatException, which the catch here does not
        /// cover.
        /// </summary>
        private async void ambilTanggal(AppPreferences ap)
        {
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
            string urlAmbilWaktu = "https://www.server.example/app_2/api.php/ambil_waktu/";
            try
            {
                tanggalWaktu = JsonConvert.DeserializeObject<TanggalWaktu>(await FetchUserAsync(urlAmbilWaktu));
            }
            catch (WebException e)
            {
                internetRecon("TimTunggu");
                return;
            }
            // Each part arrives as a string. For example, hour "7", minute "30" and second "5"
            // become 07:30:05 on the parsed day.
            DateTime date = new DateTime(Int32.Parse(tanggalWaktu.year), Int32.Parse(tanggalWaktu.month), Int32.Parse(tanggalWaktu.day),
                                                Int32.Parse(tanggalWaktu.hour), Int32.Parse(tanggalWaktu.minute), Int32.Parse(tanggalWaktu.second));
            // Each save is preceded by its delete, so the stored value is replaced rather than
            // added to.
            ap.hapusWaktuBid();
            ap.saveWaktuBid(date, 0, 0, 0);
            ap.hapusDateTime();
            ap.saveDateTime(Int32.Parse(tanggalWaktu.year), Int32.Parse(tanggalWaktu.month), Int32.Parse(tanggalWaktu.day),
                                    Int32.Parse(tanggalWaktu.hour), Int32.Parse(tanggalWaktu.minute), Int32.Parse(tanggalWaktu.second));
        }

        /// <summary>
        /// Loads the ranking for the user name stored in preferences and fills five text views. The
        /// HUD shown here is not dismissed in this method; ambil_soal dismisses the shared HUD once
        /// a question has loaded.
        /// </summary>
        private async void ambil_peringkat(AppPreferences ap)
        {
            DataTIM dataTimKu = new DataTIM();
            TextView txtPeringkat1 = FindViewById<TextView>(Resource.Id.txtPeringkat1);
            TextView txtPeringkat2 = FindViewById<TextView>(Resource.Id.txtPeringkat2);
            TextView txtPeringkat3 = FindViewById<TextView>(Resource.Id.txtPeringkat3);
            TextView txtPoinKu = FindViewById<TextView>(Resource.Id.txtPoinKu);
            TextView txtJudulTim = FindViewById<TextView>(Resource.Id.txtJudulTim);
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
            string urlPeringkat = "https://www.server.example/app_2/api.php/ambil_peringkat_tim/tb_tim/" + ap.getNamaUser();
            try
            {
                dataTimKu = JsonConvert.DeserializeObject<DataTIM>(await FetchUserAsync(urlPeringkat));
            }
            catch (WebException e)
            {
                internetRecon("TimTunggu");
                return;
            }
            // For example, username_prop_1 "ana" and prop_rank_1 "120" show as "1. ana | 120".
            txtPeringkat1.Text = "1. " + dataTimKu.username_prop_1 + " | " + dataTimKu.prop_rank_1;
            txtPeringkat2.Text = "2. " + dataTimKu.username_prop_2 + " | " + dataTimKu.prop_rank_2;
            txtPeringkat3.Text = "3. " + dataTimKu.username_prop_3 + " | " + dataTimKu.prop_rank_3;
            txtPoinKu.Text = "Jumlah Skor Anda = " + dataTimKu.poinku_tim;
            // The title and the tim_ke value are joined with a single space.
            txtJudulTim.Text = dataTimKu.judul_tim +" "+ dataTimKu.tim_ke;
        }
        /// <summary>
        /// Polls the overall countdown about once a second, plus request time. It runs until the
        /// countdown ends, the activity is finishing, or a request fails. The countdown name comes
        /// from preferences with "tim/" appended.
        /// </summary>
        private async void hitungMundur(bool check, AppPreferences ap)
        {
            while (check && !IsFinishing)
            {
                CekTimer timerKu = new CekTimer();
                TextView txtTimer = FindViewById<TextView>(Resource.Id.txtTimer);
                TextView txtTimerMini = FindViewById<TextView>(Resource.Id.txtTimerMini);
                string urlCek = "https://timercheck.io/" + ap.getNamaTimer() + "tim/";
                try
                {
                    // TimerAsync turns 404 and 504 into a JSON reply, so only other network
                    // failures reach the catch below.
                    timerKu = JsonConvert.DeserializeObject<CekTimer>(await TimerAsync(urlCek));
                }
                catch (WebException e)
                {
                    internetRecon("TimTunggu");
                    return;
                }
                // Both strings are the exact ones TimerAsync builds, so any change to those
                // messages must be made in both places.
                if (timerKu.errorMessage == "504: timer timed out" || timerKu.errorMessage == "404: timer has never been set")
                {
                    // Ends the loop after this pass; Finish below also stops it through
                    // IsFinishing.
                    check = false;
                    string url1 = "https://www.server.example/app_2/api.php/set_status_masuk_tim_waktu_habis/status_bayar/" + ap.getNamaUser();
                    try
                    {
                        // Sent through TimerAsync, so a 404 or 504 from this server call comes
                        // back as text instead of leading to the reconnect screen.
                        await TimerAsync(url1);
                    }
                    catch (WebException e)
                    {
                        internetRecon("TimTunggu");
                        return;
                    }
                    Intent intent = new Intent(this, typeof(TimTunggu));
                    this.StartActivity(intent);
                    Finish();
                }
                else
                {

                    // seconds_remaining is parsed as a double. For example, "754.3" shows
                    // "12m:34s". Only the Minutes and Seconds parts are shown, so 3700 seconds
                    // reads "01m:40s" with the hour dropped.
                    TimeSpan t = TimeSpan.FromSeconds(Double.Parse(timerKu.seconds_remaining));
                    string sisaWaktu = string.Format("{0:D2}m:{1:D2}s",
                        t.Minutes,
                        t.Seconds);
                    txtTimer.Text = "Batas waktu T.I.M : " + sisaWaktu;
                    // The one-second wait happens only while time remains; the expiry branch
                    // leaves the activity instead.
                    await Task.Delay(1000);
                }
            }
        }
        /// <summary>
        /// Handles the per-question answer window. It shuffles the button images, creates the mini
        /// countdown, attaches the three tap handlers, and then polls that countdown. When the
        /// countdown ends without a tap, it submits answer 0. The checkMini and x parameters are
        /// locals here; the handlers capture checkMini, so a tap ends the polling loop.
        /// </summary>
        private async void hitungMundurMini(bool checkMini, AppPreferences ap, int x)
        {

            Button btn1 = FindViewById<Button>(Resource.Id.button1);
            Button btn2 = FindViewById<Button>(Resource.Id.button2);
            Button btn3 = FindViewById<Button>(Resource.Id.button3);
            // Position in this array plus one is the answer number that a button reports, so
            // changing the order changes which image counts as which answer.
            int[] arrResource = new int[3] { Resource.Drawable.btnClicked, Resource.Drawable.btn2Clicked, Resource.Drawable.btn3Clicked };
            // gambarAcak[i] is the drawable shown on button i+1; the handlers look it up in
            // arrResource to recover the answer.
            int[] gambarAcak = RandomIntArrayTools.RandomizeInts(arrResource);
            btn1.SetBackgroundResource(gambarAcak[0]);
            btn2.SetBackgroundResource(gambarAcak[1]);
            btn3.SetBackgroundResource(gambarAcak[2]);

            // The extra "5/" segment is requested once here; the reply body is ignored, and only a
            // network failure matters.
            string urlCek = "https://timercheck.io/" + ap.getNamaTimer() + "timMini/5/";
            try
            {
                await FetchUserAsync(urlCek);

            }
            catch (WebException e)
            {
                internetRecon("TimTunggu");
                return;
            }

            // Each tap stops the mini loop and shows the HUD. It then gets a token using the
            // hashed password, builds the user key, submits the chosen answer and moves to
            // TimTunggu. Any failure leads to the reconnect screen instead.
            btn1.Click += async (object sender, EventArgs e) => {
                checkMini = false;
                // Disabling all three buttons keeps a second tap from sending another answer while
                // this one is in flight.
                btn1.Enabled = false;
                btn2.Enabled = false;
                btn3.Enabled = false;
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                int jawaban;
                // For example, if this button shows btn2Clicked, then gambarAcak[0] equals
                // arrResource[1] and the answer is 2.
                if (gambarAcak[0] == arrResource[0])
                {
                    jawaban = 1;
                }
                else if (gambarAcak[0] == arrResource[1])
                {
                    jawaban = 2;
                }
                else
                {
                    jawaban = 3;
                }
                // The password value from preferences gets a suffix and is hashed with MD5 into 32
                // lowercase hex characters before it goes into the URL.
                string hashSandi = ap.getHashP() + "MOBILE_SALT_PLACEHOLDER";
                hashSandi = MD5Hash(hashSandi);
                String urlToken = "https://www.server.example/app_2/api.php/request_token_tim/tb_tim/" + ap.getNamaUser()
                                    + "/" + hashSandi + "/ini_mobile";
                try
                {
                    RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                    // The server token is salted and hashed the same way; the result stays in the
                    // shared field for the answer URL below.
                    tokenMd5 = requestToken.token + "MOBILE_SALT_PLACEHOLDER";
                    tokenMd5 = MD5Hash(tokenMd5);
                }
                catch (Exception e1)
                {
                    internetRecon("TimTunggu");
                    return;
                }


                // Four MD5 rounds: first the user name, then three times the previous hex result
                // with a suffix appended. The final value is 32 hex characters.
                String hashUser = ap.getNamaUser();
                hashUser = MD5Hash(hashUser);
                hashUser += "VERIFICATION_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "SERVER_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "MOBILE_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                String awalan = "e058";
                String acakAwal = randomKey(8, true);
                String tengah = "17";
                String sisipan = "dd";
                String acakAkhir = randomKey(8, true);
                // Length is fixed at 56: 4 + 8 random + 2 + 32-character hash + 2 + 8 random. A
                // new random part on each call makes every request's key differ.
                String kunciUser = awalan + acakAwal + tengah + hashUser + sisipan + acakAkhir;
                // The answer URL carries the key, the token hash, the stored question value, the
                // answer number 1–3 and the mini countdown's name.
                String urlJawaban = "https://www.server.example/app_2/api.php/jaWabanTIM/tb_tim/" + kunciUser + "/" + tokenMd5
                                    + "/" + ap.getSoalTim() + "/"
                                    + jawaban.ToString() + "/" + ap.getNamaTimer() + "timMini/ini_mobile/";

                try
                {
                    await FetchUserAsync(urlJawaban);
                }
                catch (WebException w)
                {
                    checkMini = false;
                    internetRecon("TimTunggu");
                    return;
                }
                // TimTunggu opens only after the answer request succeeds; Finish then ends both
                // loops through IsFinishing.
                Intent intent = new Intent(this, typeof(TimTunggu));
                this.StartActivity(intent);
                Finish();

            };

            // Same flow as the first handler, using gambarAcak[1] for the answer. Its token
            // request uses a different second path segment, and it does not disable the buttons.
            btn2.Click += async (object sender, EventArgs e) => {
                checkMini = false;
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                int jawaban;
                if (gambarAcak[1] == arrResource[0])
                {
                    jawaban = 1;
                }
                else if (gambarAcak[1] == arrResource[1])
                {
                    jawaban = 2;
                }
                else
                {
                    jawaban = 3;
                }
                string hashSandi = ap.getHashP() + "MOBILE_SALT_PLACEHOLDER";
                hashSandi = MD5Hash(hashSandi);
                String urlToken = "https://www.server.example/app_2/api.php/request_token_tim/login_telrizo_mobile/" + ap.getNamaUser()
                                    + "/" + hashSandi + "/ini_mobile";
                try
                {
                    RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                    tokenMd5 = requestToken.token + "MOBILE_SALT_PLACEHOLDER";
                    tokenMd5 = MD5Hash(tokenMd5);
                }
                catch (Exception e1)
                {
                    internetRecon("TimTunggu");
                    return;
                }

                String hashUser = ap.getNamaUser();
                hashUser = MD5Hash(hashUser);
                hashUser += "VERIFICATION_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "SERVER_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "MOBILE_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                String awalan = "e058";
                String acakAwal = randomKey(8, true);
                String tengah = "17";
                String sisipan = "dd";
                String acakAkhir = randomKey(8, true);
                String kunciUser = awalan + acakAwal + tengah + hashUser + sisipan + acakAkhir;
                String urlJawaban = "https://www.server.example/app_2/api.php/jaWabanTIM/tb_tim/" + kunciUser + "/" + tokenMd5
                                    + "/" + ap.getSoalTim() + "/"
                                    + jawaban.ToString() + "/" + ap.getNamaTimer() + "timMini/ini_mobile/";

                try
                {
                    await FetchUserAsync(urlJawaban);
                }
                catch (WebException w)
                {
                    checkMini = false;
                    internetRecon("TimTunggu");
                    return;
                }
                Intent intent = new Intent(this, typeof(TimTunggu));
                this.StartActivity(intent);
                Finish();

            };

            // Same flow again for the third button, reading gambarAcak[2], with the same token
            // path as the second handler.
            btn3.Click += async (object sender, EventArgs e) => {
                checkMini = false;


                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                int jawaban;
                if (gambarAcak[2] == arrResource[0])
                {
                    jawaban = 1;
                }
                else if (gambarAcak[2] == arrResource[1])
                {
                    jawaban = 2;
                }
                else
                {
                    jawaban = 3;
                }
                string hashSandi = ap.getHashP() + "MOBILE_SALT_PLACEHOLDER";
                hashSandi = MD5Hash(hashSandi);
                String urlToken = "https://www.server.example/app_2/api.php/request_token_tim/login_telrizo_mobile/" + ap.getNamaUser()
                                    + "/" + hashSandi + "/ini_mobile";
                try
                {
                    RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                    tokenMd5 = requestToken.token + "MOBILE_SALT_PLACEHOLDER";
                    tokenMd5 = MD5Hash(tokenMd5);
                }
                catch (Exception e1)
                {
                    internetRecon("TimTunggu");
                    return;
                }


                String hashUser = ap.getNamaUser();
                hashUser = MD5Hash(hashUser);
                hashUser += "VERIFICATION_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "SERVER_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "MOBILE_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                String awalan = "e058";
                String acakAwal = randomKey(8, true);
                String tengah = "17";
                String sisipan = "dd";
                String acakAkhir = randomKey(8, true);
                String kunciUser = awalan + acakAwal + tengah + hashUser + sisipan + acakAkhir;
                String urlJawaban = "https://www.server.example/app_2/api.php/jaWabanTIM/tb_tim/" + kunciUser + "/" + tokenMd5
                                    + "/" + ap.getSoalTim() + "/"
                                    + jawaban.ToString() + "/" + ap.getNamaTimer() + "timMini/ini_mobile/";

                try
                {
                    await FetchUserAsync(urlJawaban);
                }
                catch (WebException)
                {
                    checkMini = false;
                    internetRecon("TimTunggu");
                    return;
                }
                Intent intent = new Intent(this, typeof(TimTunggu));
                this.StartActivity(intent);
                Finish();

            };

            // Polls the mini countdown about once a second. Here a network failure goes to
            // MainActivity rather than the reconnect screen.
            while (checkMini && !IsFinishing)
            {
                CekTimer timerKu = new CekTimer();
                TextView txtTimerMini = FindViewById<TextView>(Resource.Id.txtTimerMini);
                string urlCekMini = "https://timercheck.io/" + ap.getNamaTimer() + "timMini/";
                try
                {
                    timerKu = JsonConvert.DeserializeObject<CekTimer>(await TimerAsync(urlCekMini));
                    
                }
                catch (WebException)
                {
                    internetDropDialog();
                    return;
                }
                // Running ambil_soal only when x is 0 loads the question once, after the first
                // poll succeeds; it is not awaited, so polling continues while it loads.
                if (x == 0)
                {
                    ambil_soal(ap);
                }
                x = 1;
                // An ended or missing mini countdown is treated as an unanswered question: the
                // same token and key steps run, and the answer is submitted as 0 instead of 1–3.
                if (timerKu.errorMessage == "504: timer timed out" || timerKu.errorMessage == "404: timer has never been set")
                { 
                    checkMini = false;
                    string hashSandi = ap.getHashP() + "MOBILE_SALT_PLACEHOLDER";
                    hashSandi = MD5Hash(hashSandi);
                    String urlToken = "https://www.server.example/app_2/api.php/request_token_tim/login_telrizo_mobile/" + ap.getNamaUser()
                                        + "/" + hashSandi + "/ini_mobile";
                    try
                    {
                        RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                        tokenMd5 = requestToken.token + "MOBILE_SALT_PLACEHOLDER";
                        tokenMd5 = MD5Hash(tokenMd5);
                    }
                    catch (Exception e1)
                    {
                        internetRecon("TimTunggu");
                        return;
                    }
                    String hashUser = ap.getNamaUser();
                    hashUser = MD5Hash(hashUser);
                    hashUser += "VERIFICATION_SALT_PLACEHOLDER";
                    hashUser = MD5Hash(hashUser);
                    hashUser += "SERVER_SALT_PLACEHOLDER";
                    hashUser = MD5Hash(hashUser);
                    hashUser += "MOBILE_SALT_PLACEHOLDER";
                    hashUser = MD5Hash(hashUser);
                    String awalan = "e058";
                    String acakAwal = randomKey(8, true);
                    String tengah = "17";
                    String sisipan = "dd";
                    String acakAkhir = randomKey(8, true);
                    String kunciUser = awalan + acakAwal + tengah + hashUser + sisipan + acakAkhir;
                    String urlJawaban = "https://www.server.example/app_2/api.php/jaWabanTIM/tb_tim/" + kunciUser + "/" + tokenMd5
                                        + "/" + ap.getSoalTim() + "/"
                                        + 0 + "/" + ap.getNamaTimer() + "timMini/ini_mobile/";

                    try
                    {
                        // Sent through TimerAsync, so a 404 or 504 reply still continues to
                        // TimTunggu; only other network errors go to MainActivity.
                        await TimerAsync(urlJawaban);
                    }
                    catch (WebException)
                    {
                        internetDropDialog();
                        return;
                    }

                    StartActivity(typeof(TimTunggu));
                    Finish();
                }
                else
                {

                    // Only the Seconds part is shown. For example, 4.6 shows "04s", and 65 would
                    // show "05s" because minutes are dropped.
                    TimeSpan t = TimeSpan.FromSeconds(Double.Parse(timerKu.seconds_remaining));
                    string sisaWaktu = string.Format("{0:D2}s",
                        t.Seconds);
                    txtTimerMini.Text = "Waktu anda untuk menjawab : " + sisaWaktu;
                    await Task.Delay(1000);
                }
            }
        }
        /// <summary>
        /// Decides how to get the question from two preference values. When the question number is
        /// "21" or the stored question equals "soalTim", it requests a token, fetches a new
        /// question with the composed key, shows it and stores it. An empty or null stored value
        /// only shows an error toast. Any other stored value is fetched by user name and shown
        /// without being saved.
        /// </summary>
        private async void ambil_soal(AppPreferences ap)
        {
            SoalTIM soalTim = new SoalTIM();
            // Checked first, so a number of "21" takes this path even when the stored question is
            // empty.
            if (ap.getNomorSoalTIM() == "21")
            {
                TextView txtSoal = FindViewById<TextView>(Resource.Id.txtSoal);
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                string hashSandi = ap.getHashP() + "MOBILE_SALT_PLACEHOLDER";
                hashSandi = MD5Hash(hashSandi);
                String urlToken = "https://www.server.example/app_2/api.php/request_token_tim_ambil_soal/tb_soal/" + ap.getNamaUser()
                                    + "/" + hashSandi + "/ini_mobile";
                try
                {
                    RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                    tokenMd5 = requestToken.token + "MOBILE_SALT_PLACEHOLDER";
                    tokenMd5 = MD5Hash(tokenMd5);
                }
                catch (Exception e1)
                {
                    internetRecon("TimTunggu");
                    return;
                }
                String hashUser = ap.getNamaUser();
                hashUser = MD5Hash(hashUser);
                hashUser += "VERIFICATION_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "SERVER_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "MOBILE_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                String awalan = "e058";
                String acakAwal = randomKey(8, true);
                String tengah = "17";
                String sisipan = "dd";
                String acakAkhir = randomKey(8, true);
                String kunciUser = awalan + acakAwal + tengah + hashUser + sisipan + acakAkhir;
                String urlSoal = "https://www.server.example/app_2/api.php/ambil_soal/tb_soal/" + kunciUser + "/" + tokenMd5 + "/ini_mobile";
                try
                {
                    soalTim = JsonConvert.DeserializeObject<SoalTIM>(await FetchUserAsync(urlSoal));
                }
                catch (Exception e)
                {
                    internetRecon("TimTunggu");
                    return;
                }
                txtSoal.Text = soalTim.soal;
                ap.hapusSoalTim();
                // Storing the new question makes later calls take the last branch, which looks it
                // up by value.
                ap.saveSoalTim(soalTim.soal);
                AndHUD.Shared.Dismiss(this);
            }
            else if (ap.getSoalTim() == "soalTim")
            {
                TextView txtSoal = FindViewById<TextView>(Resource.Id.txtSoal);
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                string hashSandi = ap.getHashP() + "MOBILE_SALT_PLACEHOLDER";
                hashSandi = MD5Hash(hashSandi);
                String urlToken = "https://www.server.example/app_2/api.php/request_token_tim_ambil_soal/login_telrizo_mobile/" + ap.getNamaUser()
                                    + "/" + hashSandi + "/ini_mobile";
                try
                {
                    RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                    tokenMd5 = requestToken.token + "MOBILE_SALT_PLACEHOLDER";
                    tokenMd5 = MD5Hash(tokenMd5);
                }
                catch (Exception e1)
                {
                    internetRecon("TimTunggu");
                    return;
                }
                String hashUser = ap.getNamaUser();
                hashUser = MD5Hash(hashUser);
                hashUser += "VERIFICATION_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "SERVER_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                hashUser += "MOBILE_SALT_PLACEHOLDER";
                hashUser = MD5Hash(hashUser);
                String awalan = "e058";
                String acakAwal = randomKey(8, true);
                String tengah = "17";
                String sisipan = "dd";
                String acakAkhir = randomKey(8, true);
                String kunciUser = awalan + acakAwal + tengah + hashUser + sisipan + acakAkhir;
                String urlSoal = "https://www.server.example/app_2/api.php/ambil_soal/tb_soal/" + kunciUser + "/" + tokenMd5 + "/ini_mobile";
                try
                {
                    soalTim = JsonConvert.DeserializeObject<SoalTIM>(await FetchUserAsync(urlSoal));
                }
                catch (Exception e)
                {
                    internetRecon("TimTunggu");
                    return;
                }
                txtSoal.Text = soalTim.soal;
                ap.hapusSoalTim();
                ap.saveSoalTim(soalTim.soal);
                AndHUD.Shared.Dismiss(this);
            }
            else if (ap.getSoalTim() == null || ap.getSoalTim() == "")
            {
                // This branch neither fetches nor dismisses the HUD that the other tasks may have
                // shown.
                Toast.MakeText(this, "Terjadi kesalahan pada id anda, infokan kepada admin. ErrorCode (TIM:205)", ToastLength.Long).Show();
            }
            else
            {
                TextView txtSoal = FindViewById<TextView>(Resource.Id.txtSoal);
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                // This lookup needs no token; the user name and stored question value go into the
                // path directly.
                string urlSoal = "https://www.server.example/app_2/api.php/ambil_soal_dari_soal/tb_soal/" + ap.getNamaUser()
                                    + "/" + ap.getSoalTim() + "/ini_mobile";
                try
                {
                    soalTim = JsonConvert.DeserializeObject<SoalTIM>(await FetchUserAsync(urlSoal));
                }
                catch (Exception e)
                {
                    internetRecon("TimTunggu");
                    return;
                }
                txtSoal.Text = soalTim.soal;
                AndHUD.Shared.Dismiss(this);
            }
        }
        /// <summary>
        /// Opens InternetReconnect with the given activity name under the "activity" extra, then
        /// finishes this screen so it is not left underneath.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            Intent ireconnect = new Intent(this, typeof(InternetReconnect));
            ireconnect.PutExtra("activity", namaActivity);
            this.StartActivity(ireconnect);
            Finish();
        }

        /// <summary>
        /// Returns the MD5 digest of the text as 32 lowercase hex characters. It encodes with
        /// ASCII, so every non-ASCII character becomes '?' before hashing, and different accented
        /// names can give the same hash.
        /// </summary>
        public static string MD5Hash(string text)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            // Each byte is written as two lowercase hex digits ("x2"), so byte 10 becomes "0a" and
            // the 16-byte digest always gives 32 characters.
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Builds a string of size characters, each randomly a digit or a letter. A zero or
        /// negative size returns an empty string because the loop never runs.
        /// </summary>
        public static string randomKey(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            char ch;
            for (int i = 1; i < size + 1; i++)
            {
                // Even and odd values of Next(100) occur equally often, so each position is a
                // digit or a letter with equal chance.
                if (random.Next(100) % 2 == 0)
                {
                    // Next(0, 9) excludes its upper bound, so the digits produced are 0 through 8.
                    ch = random.Next(0, 9).ToString()[0];
                    builder.Append(ch);

                }
                else
                {
                    // NextDouble is below 1, so 26 * NextDouble() + 65 floors to a code from 65 to
                    // 90, the letters A to Z.
                    ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                    builder.Append(ch);
                }

            }
            // Lower-casing changes only the letters; for example, "4QZ0" becomes "4qz0".
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }
    }
}
