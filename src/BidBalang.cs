/*
 * Runs one bidding round on a single screen: it reads the server clock, loads the user's bid
 * status and ranking, places five bid buttons at random horizontal positions, and sends a tap
 * through a timer check, a permission check, a question dialog and a final save request. OnCreate
 * must store the server time through ambilTanggal before cek_apakah_ada_bidder reads it back from
 * AppPreferences. Each bid button click calls ambil_batas_waktu_bid, whose dialog handlers call
 * acak_dan_simpan_poin. The five buttons act as a shared lock: a click proceeds only when all five
 * are enabled, and each exit path enables them again. Any network failure on these paths leaves
 * through internetRecon, which opens the reconnect screen and closes this one.
 */
using System;
using System.Net;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Content.PM;
using System.IO;
using AndroidHUD;
using Android.Widget;
using Android.Graphics;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.Util;
using System.Security.Cryptography;

namespace RalriRa
{
    /// <summary>
    /// Portrait-only activity. Its methods pass the AppPreferences instance, the DataBidBalang
    /// reply and the five bid buttons along as arguments rather than holding them in fields.
    /// </summary>
    [Activity(Label = "BidBalang", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BidBalang : Activity
    {
        /// <summary>
        /// Holds the last server time reply; ambilTanggal replaces it with the deserialized object
        /// before reading its fields.
        /// </summary>
        TanggalWaktu tanggalWaktu = new TanggalWaktu();
        DateTime batasWaktuBid;
        /// <summary>
        /// Application context used where no activity is needed, such as building AppPreferences in
        /// bidSekarang and the service intent in acak_dan_simpan_poin.
        /// </summary>
        Context mContext = global::Android.App.Application.Context;
        /// <summary>
        /// Filled in OnCreate from the default display and read in cek_apakah_ada_bidder, so the
        /// screen density is known before the buttons are placed.
        /// </summary>
        DisplayMetrics metrics = new DisplayMetrics();

        /// <summary>
        /// Lays out the screen, then runs two steps in order: store the server time, then load the
        /// bid state and wire the buttons.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Bidbalang);
            // Must run before cek_apakah_ada_bidder, which chooses the button X range from
            // metrics.Density.
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            // This local hides the field of the same name inside OnCreate; both hold the
            // application context.
            Context mContext = global::Android.App.Application.Context;

            AmbilWaktu aw = new AmbilWaktu();
            DataBidBalang data1 = new DataBidBalang();
            AppPreferences ap = new AppPreferences(mContext);
            string userName = ap.getNamaUser();

            try
            {
                // Awaited first because cek_apakah_ada_bidder builds a DateTime from the year,
                // month, day, hour, minute and second that this call saves.
                await ambilTanggal(ap);
                cek_apakah_ada_bidder(ap, data1);

            }
            catch
            {
                // Any failure while fetching or parsing the server time ends here. The screen is
                // swapped for the reconnect screen, which gets "BidBalang" as the name of the
                // activity to return to.
                internetRecon("BidBalang");
            }
        }

        /// <summary>
        /// Refreshes the stored server time, then stores a bid time with a copy of the clock moved
        /// five minutes ahead.
        /// </summary>
        public async void bidSekarang()
        {
            AppPreferences ap = new AppPreferences(mContext);
            try
            {
                await ambilTanggal(ap);
            }
            catch
            {
                // Returns right after the reconnect screen starts so that no later step reads
                // preferences that were not refreshed.
                internetRecon("BidBalang");
                return;
            }

            // The values come back from preferences as strings, so each one goes through
            // int.Parse; a non-numeric value throws FormatException.
            int hour = int.Parse(ap.getHour());
            int minute = int.Parse(ap.getMinute()) + 5;
            int second = int.Parse(ap.getSecond());

            // Carries minute overflow into the hour. For example, 10:57 plus 5 gives minute 62,
            // which becomes hour 11 and minute 2.
            if (minute > 59)
            {
                hour += 1;
                minute -= 60;
            }
            // Built from the stored values before the five-minute shift, while the shifted hour,
            // minute and second go to saveWaktuBid as separate arguments.
            DateTime newTime = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), int.Parse(ap.getHour()), int.Parse(ap.getMinute()), int.Parse(ap.getSecond()));
            ap.saveWaktuBid(newTime, hour, minute, second);
        }

        /// <summary>
        /// Closes this activity with Finish and does not call the base implementation.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// Shows a modal notice whose only button ends the whole process.
        /// </summary>
        public void internetDropDialog()
        {
            Dialog dialog1 = new Dialog(this);
            dialog1.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog1.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.InternetPopup, null);
            // Turning off cancel and outside-touch dismissal leaves the OK button as the only way
            // out of the notice.
            dialog1.SetCancelable(false);
            dialog1.SetCanceledOnTouchOutside(false);
            dialog1.SetContentView(view);
            dialog1.Show();
            var Mdialogok = view.FindViewById<Button>(Resource.Id.dialogok);
            // Environment.Exit(0) ends the process rather than only this activity.
            Mdialogok.Click += delegate
            {
                System.Environment.Exit(0);
            };
        }

        /// <summary>
        /// Shared failure path: it opens InternetReconnect with the name of the screen to return
        /// to, then finishes this one so it is not left on the back stack.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            // The extra is stored under the key "activity"; the receiving screen reads it by that
            // key.
            Intent i = new Intent(this, typeof(InternetReconnect));
            i.PutExtra("activity", namaActivity);
            StartActivity(i);
            Finish();
        }

        /// <summary>
        /// Sends a GET to the url and returns the whole response body as one string. Any
        /// WebException, including non-success HTTP statuses, reaches the caller.
        /// </summary>
        private async Task<string> FetchUserAsync(string url)
        {

            var request = (HttpWebRequest)WebRequest.Create(url);
            // Sets a JSON content type on a request that has no body.
            request.ContentType = "application/json";
            request.Method = "GET";

            try
            {
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                // A bare throw passes the exception on with its original stack trace, so each
                // caller decides how to react.
                throw;
            }
        }
        
        /// <summary>
        /// Same GET as FetchUserAsync, except that two HTTP statuses from the timer service turn
        /// into small JSON error bodies instead of exceptions.
        /// </summary>
        private async Task<string> CobaAsync(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (WebException webex)
            {
                // Reads the HTTP status name from the failed response. When there is no response
                // at all, for example on a DNS failure, status is the empty string and the code
                // falls through to the rethrow.
                string status = (webex.Response as HttpWebResponse)?.StatusCode.ToString() ?? "";
                // Closes the error response so its connection is released before returning or
                // rethrowing.
                webex.Response?.Close();
                if (status == "GatewayTimeout")
                {
                    // Uses single-quoted JSON, which Newtonsoft accepts. The message text must
                    // match the string comparison in ambil_batas_waktu_bid exactly, or a timed-out
                    // timer would be read as still running.
                    return "{'errorMessage':'504: timer timed out'}";
                }
                else if (status == "NotFound")
                {
                    return "{'errorMessage':'404: timer has never been set'}";
                }
                else
                {
                    // Any status other than 504 or 404, and any failure that has no HTTP response,
                    // is passed to the caller, which opens the reconnect screen.
                    throw;
                }
            }
        }

        /// <summary>
        /// Fetches the server clock, stores it twice in AppPreferences and hides the progress
        /// overlay. On any failure it throws to its caller and leaves the overlay up.
        /// </summary>
        private async Task ambilTanggal(AppPreferences ap)
        {
            // Shows a blocking overlay with the connecting message until the clock has been
            // stored.
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);

            var url = "https://www.bidserver.example/lanrono_2/api.php/ambil_waktu/";

            try
            {
                var response = await FetchUserAsync(url);
                // Replaces the tanggalWaktu field. Each time part arrives as a string and is
                // parsed below.
                tanggalWaktu = JsonConvert.DeserializeObject<TanggalWaktu>(response);
            }
            catch
            {
                throw;
            }
            // Each part goes through int.Parse, and the DateTime constructor throws
            // ArgumentOutOfRangeException for an impossible date, such as month 13.
            DateTime dateTimeStart = new DateTime(int.Parse(tanggalWaktu.year), int.Parse(tanggalWaktu.month), int.Parse(tanggalWaktu.day), int.Parse(tanggalWaktu.hour), int.Parse(tanggalWaktu.minute), int.Parse(tanggalWaktu.second));
            // Stores the server time with zero offsets; bidSekarang later stores the same kind of
            // record with the hour, minute and second shifted five minutes.
            ap.saveWaktuBid(dateTimeStart, 0, 0, 0);
            // These six separate values are what getYear through getSecond return later, in
            // bidSekarang and cek_apakah_ada_bidder.
            ap.saveDateTime(int.Parse(tanggalWaktu.year), int.Parse(tanggalWaktu.month), int.Parse(tanggalWaktu.day), int.Parse(tanggalWaktu.hour), int.Parse(tanggalWaktu.minute), int.Parse(tanggalWaktu.second));
            // Reached only on success; on failure the caller's catch swaps screens instead.
            AndHUD.Shared.Dismiss();
        }

        /// <summary>
        /// Loads the user's bid record, starts the ranking load, scatters the five bid buttons and
        /// attaches their click handlers. Because the method is async void, OnCreate continues
        /// without waiting for it, and its own catch handles network failures.
        /// </summary>
        private async void cek_apakah_ada_bidder(AppPreferences ap, DataBidBalang data1)
        {
            Context mContext = global::Android.App.Application.Context;
            string userName = ap.getNamaUser();

            string[] array = new string[3];

            //variable buat button nya
            var btnBid1 = FindViewById<Button>(Resource.Id.tv_bid1);
            var btnBid2 = FindViewById<Button>(Resource.Id.tv_bid2);
            var btnBid3 = FindViewById<Button>(Resource.Id.tv_bid3);
            var btnBid4 = FindViewById<Button>(Resource.Id.tv_bid4);
            var btnBid5 = FindViewById<Button>(Resource.Id.tv_bid5);

            //variable buat textview
            var tvRank1 = FindViewById<TextView>(Resource.Id.tvRank1);
            var tvRank2 = FindViewById<TextView>(Resource.Id.tvRank2);
            var tvRank3 = FindViewById<TextView>(Resource.Id.tvRank3);
            var tvPoinKu = FindViewById<TextView>(Resource.Id.tvPoinKu);
            var tvRankKu = FindViewById<TextView>(Resource.Id.tvRankKu);
            var tvJudul = FindViewById<TextView>(Resource.Id.tvJudul);
            var tvHadiahBidBalang = FindViewById<TextView>(Resource.Id.tvHadiah);

            // Rebuilt from the values ambilTanggal saved, which is why OnCreate awaits that call
            // first.
            DateTime dateTimeStart = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), int.Parse(ap.getHour()), int.Parse(ap.getMinute()), int.Parse(ap.getSecond()));

            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);
            // The user name is appended to the URL as the last path segment.
            var url = "https://www.bidserver.example/lanrono_2/api.php/cek_apakah_ada_bidder/tb_bid/" + ap.getNamaUser();

            try
            {
                var response = await FetchUserAsync(url);
                // Reassigns the local parameter only; the click handlers below capture this
                // variable and therefore use this reply.
                data1 = JsonConvert.DeserializeObject<DataBidBalang>(response);
            }
            catch
            {
                internetRecon("BidBalang");
                return;
            }
            AndHUD.Shared.Dismiss();

            // int.Parse throws if the server sends a non-numeric or missing cek_tb_bid.
            int cek_tb_bid = int.Parse(data1.cek_tb_bid);

            // Not awaited, so the ranking request runs while the buttons are set up below. That
            // method reassigns its own copy of data1, and the handlers here keep the reply fetched
            // above.
            ambil_peringkat(ap, data1);

            int[] hasilRandom = new int[5];
            Random rnd = new Random();
            // Picks a left offset per exact density value. Random.Next's upper bound is exclusive,
            // so at density 4 each X falls in 10..1019 pixels. A density not listed, such as
            // 2.625, matches no branch and the buttons keep their layout positions.
            if (metrics.Density == 4)
            {
                btnBid1.SetX(rnd.Next(10, 1020));
                btnBid2.SetX(rnd.Next(10, 1020));
                btnBid3.SetX(rnd.Next(10, 1020));
                btnBid4.SetX(rnd.Next(10, 1020));
                btnBid5.SetX(rnd.Next(10, 1020));
            }
            else if (metrics.Density == 3)
            {
                btnBid1.SetX(rnd.Next(10, 780));
                btnBid2.SetX(rnd.Next(10, 780));
                btnBid3.SetX(rnd.Next(10, 780));
                btnBid4.SetX(rnd.Next(10, 780));
                btnBid5.SetX(rnd.Next(10, 780));
            }
            else if (metrics.Density == 2)
            {
                btnBid1.SetX(rnd.Next(10, 570));
                btnBid2.SetX(rnd.Next(10, 570));
                btnBid3.SetX(rnd.Next(10, 570));
                btnBid4.SetX(rnd.Next(10, 570));
                btnBid5.SetX(rnd.Next(10, 570));
            }
            else if (metrics.Density == 1.5)
            {
                // Exact float comparison works for 1.5 and 0.75 because both are exactly
                // representable in binary.
                btnBid1.SetX(rnd.Next(10, 370));
                btnBid2.SetX(rnd.Next(10, 370));
                btnBid3.SetX(rnd.Next(10, 370));
                btnBid4.SetX(rnd.Next(10, 370));
                btnBid5.SetX(rnd.Next(10, 370));
            }
            else if (metrics.Density == 1)
            {
                btnBid1.SetX(rnd.Next(10, 245));
                btnBid2.SetX(rnd.Next(10, 245));
                btnBid3.SetX(rnd.Next(10, 245));
                btnBid4.SetX(rnd.Next(10, 245));
                btnBid5.SetX(rnd.Next(10, 245));
            }
            else if (metrics.Density == 0.75)
            {
                btnBid1.SetX(rnd.Next(10, 195));
                btnBid2.SetX(rnd.Next(10, 195));
                btnBid3.SetX(rnd.Next(10, 195));
                btnBid4.SetX(rnd.Next(10, 195));
                btnBid5.SetX(rnd.Next(10, 195));
            }

            Random rand = new Random();


            // All five handlers follow one pattern and differ only in the index 1 to 5 passed on
            // as cek, which later decides which button shows the user's own value.
            btnBid1.Click += delegate
            {
                // Serves as a lock: a tap counts only while every button is enabled, so a second
                // tap during a pending request is ignored.
                if (btnBid1.Enabled == true && btnBid2.Enabled == true && btnBid3.Enabled == true && btnBid4.Enabled == true && btnBid5.Enabled == true)
                {
                    btnBid1.Enabled = false;
                    btnBid2.Enabled = false;
                    btnBid3.Enabled = false;
                    btnBid4.Enabled = false;
                    btnBid5.Enabled = false;
                   // The buttons are disabled before the call, and each exit path of
                   // ambil_batas_waktu_bid enables them again.
                   ambil_batas_waktu_bid(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, 1);
                }
            };

            btnBid2.Click += delegate
            {
                if (btnBid1.Enabled == true && btnBid2.Enabled == true && btnBid3.Enabled == true && btnBid4.Enabled == true && btnBid5.Enabled == true)
                {
                    btnBid1.Enabled = false;
                    btnBid2.Enabled = false;
                    btnBid3.Enabled = false;
                    btnBid4.Enabled = false;
                    btnBid5.Enabled = false;
                    ambil_batas_waktu_bid(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, 2);
                }
            };

            btnBid3.Click += delegate
            {
                if (btnBid1.Enabled == true && btnBid2.Enabled == true && btnBid3.Enabled == true && btnBid4.Enabled == true && btnBid5.Enabled == true)
                {
                    btnBid1.Enabled = false;
                    btnBid2.Enabled = false;
                    btnBid3.Enabled = false;
                    btnBid4.Enabled = false;
                    btnBid5.Enabled = false;
                    ambil_batas_waktu_bid(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, 3);
                    
                }
            };

            btnBid4.Click += delegate
            {
                if (btnBid1.Enabled == true && btnBid2.Enabled == true && btnBid3.Enabled == true && btnBid4.Enabled == true && btnBid5.Enabled == true)
                {
                    btnBid1.Enabled = false;
                    btnBid2.Enabled = false;
                    btnBid3.Enabled = false;
                    btnBid4.Enabled = false;
                    btnBid5.Enabled = false;
                    ambil_batas_waktu_bid(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, 4);
                    
                }
            };

            btnBid5.Click += delegate
            {
                if (btnBid1.Enabled == true && btnBid2.Enabled == true && btnBid3.Enabled == true && btnBid4.Enabled == true && btnBid5.Enabled == true)
                {
                    btnBid1.Enabled = false;
                    btnBid2.Enabled = false;
                    btnBid3.Enabled = false;
                    btnBid4.Enabled = false;
                    btnBid5.Enabled = false;
                    ambil_batas_waktu_bid(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, 5);

                }
            };
            
        }
        
        /// <summary>
        /// Fetches the top three names, the user's rank and score, the round title and the prize,
        /// and writes them into seven text views.
        /// </summary>
        private async void ambil_peringkat(AppPreferences ap, DataBidBalang data1)
        {
            //variable buat textview
            var tvRank1 = FindViewById<TextView>(Resource.Id.tvRank1);
            var tvRank2 = FindViewById<TextView>(Resource.Id.tvRank2);
            var tvRank3 = FindViewById<TextView>(Resource.Id.tvRank3);
            var tvPoinKu = FindViewById<TextView>(Resource.Id.tvPoinKu);
            var tvRankKu = FindViewById<TextView>(Resource.Id.tvRankKu);
            var tvJudul = FindViewById<TextView>(Resource.Id.tvJudul);
            var tvHadiahBidBalang = FindViewById<TextView>(Resource.Id.tvHadiah);

            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);
            var url = "https://www.bidserver.example/lanrono_2/api.php/ambil_peringkat/tb_bid/" + ap.getNamaUser();

            try
            {
                var response = await FetchUserAsync(url);
                // Replaces only this method's parameter; the caller's reply object stays as it
                // was.
                data1 = JsonConvert.DeserializeObject<DataBidBalang>(response);
            }
            catch
            {
                // On failure the overlay from above stays up and the screen is replaced.
                internetRecon("BidBalang");
                return;
            }

            tvRank1.Text = "1. " + data1.peringkat1;
            tvRank2.Text = "2. " + data1.peringkat2;
            tvRank3.Text = "3. " + data1.peringkat3;
            // rank and bidbalang_ke are formatted with ToString, so they may be numeric fields,
            // while the other fields are joined directly as strings.
            tvRankKu.Text = "Peringkat Anda = " + data1.rank.ToString();
            tvPoinKu.Text = "Jumlah Skor Anda = " + data1.poinku;
            tvJudul.Text = data1.judul_bidbalang + " (" + data1.bidbalang_ke.ToString() + ")";
            tvHadiahBidBalang.Text = data1.nama_hadiah;

            AndHUD.Shared.Dismiss();
        }

        /// <summary>
        /// Sends the final save request for the chosen button and booster. On success it fills
        /// every button with a value, marks the chosen one and moves to the waiting screen.
        /// Otherwise it shows the server's message.
        /// </summary>
        private async void acak_dan_simpan_poin(AppPreferences ap, DataBidBalang data1, Button btnBid1, Button btnBid2, Button btnBid3, Button btnBid4, Button btnBid5, int cek, Dialog dialog, int idBooster)
        {
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);
            //captcha 1 md5
            string hash = ap.getHashP();
            // The stored hash value gets a fixed suffix and is hashed again. The 32-character
            // result is the credential segment of the token request URL.
            hash += "ApPmOBilE";
            hash = MD5Hash(hash);

            // Stays empty if the token request below fails, because that catch swallows the error
            // and the save request still goes out.
            string tokenMd5 = "";
            var urlCptch = "https://www.bidserver.example/lanrono_2/api.php/request_token/login_telrizo_mobile/" + ap.getNamaUser() + "/" + hash + "/ini_mobile";
            try
            {
                var responseCptch = await FetchUserAsync(urlCptch);
                RequestToken requestData = JsonConvert.DeserializeObject<RequestToken>(responseCptch);

                // The returned token is suffixed and hashed the same way, so the URL carries an
                // MD5 of the token rather than the token itself.
                tokenMd5 = requestData.token + "ApPmOBilE";
                tokenMd5 = MD5Hash(tokenMd5);
            }
            catch
            {

            }

            //nama user md5 + 1
            string userName = ap.getNamaUser();
            // Four MD5 rounds with a different suffix before each of the last three. Every round
            // outputs 32 lowercase hex characters, so the final userName is 32 characters long.
            userName = MD5Hash(userName);
            userName += "VerificatION";
            userName = MD5Hash(userName);
            userName += "orteMselidrA";
            userName = MD5Hash(userName);
            userName += "ApPmOBilE";
            userName = MD5Hash(userName);

            //token
            string a = "e058";
            // randomKey(8, true) gives eight lowercase characters mixing digits and letters, for
            // example "4k0q7az2". A fresh pair is generated for each request.
            string b = randomKey(8, true);
            string c = "17";
            string d = "dd";
            string e = randomKey(8, true);

            // The parts are 4 + 8 + 2 + 32 + 2 + 8 characters long, so the token is always 56
            // characters, with the hashed name starting at offset 14.
            string tokenTempUsername = a + b + c + userName + d + e;

            // idBooster is the 0 to 4 choice from the dialog's radio group and goes in as its own
            // path segment.
            var tempURL = "https://www.bidserver.example/lanrono_2/api.php/acakSimpanPoin/tb_bid/" + tokenTempUsername + "/" + tokenMd5 + "/" + idBooster.ToString() + "/ini_mobile";

            try
            {
                var response = await FetchUserAsync(tempURL);
                data1 = JsonConvert.DeserializeObject<DataBidBalang>(response);
            }
            catch
            {
                // A failed save swaps screens without dismissing the question dialog or the
                // overlay.
                internetRecon("BidBalang");
                return;
            }

            AndHUD.Shared.Dismiss();
            // An empty or missing keterangan means success; any text in it is the server's reason
            // for refusing.
            if (data1.keterangan == "" || data1.keterangan == null)
            {
                // The chosen button gets randomKu and the others take random1 to random4 in a
                // fixed order, with the chosen slot's usual value moved to the first button. For
                // example, with cek 3 the buttons read random2, random1, randomKu, random3,
                // random4.
                if (cek == 1)
                {
                    btnBid1.Text = data1.randomKu;
                    btnBid2.Text = data1.random1;
                    btnBid3.Text = data1.random2;
                    btnBid4.Text = data1.random3;
                    btnBid5.Text = data1.random4;
                    // Only the chosen button gets white text and the primary background; the other
                    // four get the secondary background.
                    btnBid1.SetTextColor(Color.White);
                    btnBid1.SetBackgroundResource(Resource.Drawable.btn_bid_primary);
                    btnBid2.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid3.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid4.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid5.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                }
                else if (cek == 2)
                {
                    btnBid1.Text = data1.random1;
                    btnBid2.Text = data1.randomKu;
                    btnBid3.Text = data1.random2;
                    btnBid4.Text = data1.random3;
                    btnBid5.Text = data1.random4;
                    btnBid2.SetTextColor(Color.White);
                    btnBid2.SetBackgroundResource(Resource.Drawable.btn_bid_primary);
                    btnBid3.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid4.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid5.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid1.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                }
                else if (cek == 3)
                {
                    btnBid1.Text = data1.random2;
                    btnBid2.Text = data1.random1;
                    btnBid3.Text = data1.randomKu;
                    btnBid4.Text = data1.random3;
                    btnBid5.Text = data1.random4;
                    btnBid3.SetTextColor(Color.White);
                    btnBid3.SetBackgroundResource(Resource.Drawable.btn_bid_primary);
                    btnBid2.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid4.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid5.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid1.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                }
                else if (cek == 4)
                {
                    btnBid1.Text = data1.random3;
                    btnBid2.Text = data1.random1;
                    btnBid3.Text = data1.random2;
                    btnBid4.Text = data1.randomKu;
                    btnBid5.Text = data1.random4;
                    btnBid4.SetTextColor(Color.White);
                    btnBid4.SetBackgroundResource(Resource.Drawable.btn_bid_primary);
                    btnBid3.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid2.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid5.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid1.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                }
                else if (cek == 5)
                {
                    btnBid1.Text = data1.random4;
                    btnBid2.Text = data1.random1;
                    btnBid3.Text = data1.random2;
                    btnBid4.Text = data1.random3;
                    btnBid5.Text = data1.randomKu;
                    btnBid5.SetTextColor(Color.White);
                    btnBid5.SetBackgroundResource(Resource.Drawable.btn_bid_primary);
                    btnBid3.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid4.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid2.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                    btnBid1.SetBackgroundResource(Resource.Drawable.btn_bid_secondary);
                }
                // Starts the background service, then the waiting screen, and finishes this
                // activity so that Back does not return to a spent bid.
                StartService(new Intent(mContext, typeof(BidbalangService)));
                Intent i = new Intent(this, typeof(Bidbalang_tunggu));
                StartActivity(i);
                Finish();
                // Closes the question dialog after Finish, so it is not left attached to a
                // finishing activity.
                dialog.Dismiss();
            }
            else
            {
                // On refusal the dialog closes and the message is shown briefly. The bid buttons
                // are not touched here, because the calling handler enables them once this async
                // void method reaches its first await.
                dialog.Dismiss();
                Toast.MakeText(this, data1.keterangan, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Decides whether a bid may start. A running timer or a refusal from the server sends the
        /// user to the waiting screen; otherwise it loads a question and opens a dialog whose
        /// answer leads to acak_dan_simpan_poin.
        /// </summary>
        private async void ambil_batas_waktu_bid(AppPreferences ap, DataBidBalang data1, Button btnBid1, Button btnBid2, Button btnBid3, Button btnBid4, Button btnBid5, int cek)
        {
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);
            CekTimer cekTimer = new CekTimer();
            // The per-user timer name from preferences plus the suffix "bid" forms the path on the
            // external timer service.
            var urlTimer = "https://timercheck.io/" + ap.getNamaTimer() + "bid/";
            string responseTimer;
            try
            {
                // CobaAsync turns a 504 or 404 from the timer into JSON, so only other failures
                // reach the catch below.
                responseTimer = await CobaAsync(urlTimer);
            }
            catch
            {
                internetRecon("BidBalang");
                return;
            }

            // A running timer gives a reply without errorMessage, which sends control to the final
            // else branch and its seconds_remaining.
            cekTimer = JsonConvert.DeserializeObject<CekTimer>(responseTimer);

            // Both messages mean no countdown is running: either it has ended or it was never
            // started, so a bid may go ahead.
            if (cekTimer.errorMessage == "504: timer timed out" || cekTimer.errorMessage == "404: timer has never been set")
            {
                // Asks the app server whether this user may bid now; status "1" means yes.
                var url = "https://www.bidserver.example/lanrono_2/api.php/ambilWaktu_bid/tb_bid/" + ap.getNamaUser() + "/ini_mobile";
                string response;
                try
                {
                    response = await CobaAsync(url);
                }
                catch
                {
                    internetRecon("BidBalang");
                    return;
                }

                AmbilKeterangan jawaban1 = JsonConvert.DeserializeObject<AmbilKeterangan>(response);
                // Any other status shows keterangan and moves to the waiting screen.
                if (jawaban1.status == "1")
                {
                    //captcha 1 md5
                    string hash = ap.getHashP();
                    // Same hashing as in acak_dan_simpan_poin, but this call goes to the
                    // question-token endpoint.
                    hash += "ApPmOBilE";
                    hash = MD5Hash(hash);

                    // Stays empty if the token request fails, since that catch is empty.
                    string tokenMd5Cptch = "";
                    var urlCptch = "https://www.bidserver.example/lanrono_2/api.php/request_token_cptch/tb_token_cptch/" + ap.getNamaUser() + "/" + hash + "/ini_mobile";
                    try
                    {
                        var responseCptch = await FetchUserAsync(urlCptch);
                        RequestToken requestData = JsonConvert.DeserializeObject<RequestToken>(responseCptch);

                        tokenMd5Cptch = requestData.token + "ApPmOBilE";
                        tokenMd5Cptch = MD5Hash(tokenMd5Cptch);
                    }
                    catch
                    {

                    }

                    //nama user md5 + 1
                    string userName = ap.getNamaUser();
                    // Same four-round name hash as in acak_dan_simpan_poin, giving a 32-character
                    // value.
                    userName = MD5Hash(userName);
                    userName += "VerificatION";
                    userName = MD5Hash(userName);
                    userName += "orteMselidrA";
                    userName = MD5Hash(userName);
                    userName += "ApPmOBilE";
                    userName = MD5Hash(userName);

                    //token
                    string a = "e058";
                    string b = randomKey(8, true);
                    string c = "17";
                    string d = "dd";
                    string e = randomKey(8, true);

                    // 56 characters as before. The answer handlers below reuse this value through
                    // their closures, so the question request and the answer request carry the
                    // same token.
                    string tokenTempUsername = a + b + c + userName + d + e;

                    // Reuses the urlCptch variable; the answer handlers later assign it again.
                    urlCptch = "https://www.bidserver.example/lanrono_2/api.php/ambil_cptch/tb_token_cptch/" + tokenTempUsername + "/"+ tokenMd5Cptch + "/ini_mobile";
                    string responseCptch1;
                    try
                    {
                        responseCptch1 = await FetchUserAsync(urlCptch);
                    }
                    catch
                    {
                        internetRecon("BidBalang");
                        return;
                    }
                    // The reply carries tokenT, which marks the question variant, plus the parts
                    // used to build the question text.
                    AmbilCptch idCaptcha1 = JsonConvert.DeserializeObject<AmbilCptch>(responseCptch1);
                    

                    // tokenFix and tokenFix2 are MD5(MD5("1") + suffix) and MD5(MD5("2") +
                    // suffix). Matching tokenT against them tells variant 1 from variant 2 without
                    // the reply carrying the digit itself.
                    string tokenFix = MD5Hash("1");
                    tokenFix += "VerificatION";
                    tokenFix = MD5Hash(tokenFix);

                    string tokenFix2 = MD5Hash("2");
                    tokenFix2 += "VerificatION";
                    tokenFix2 = MD5Hash(tokenFix2);


                    // A reply that holds no question (the server refused the token) shows its message and gives the
                    // bid buttons back.
                    if (idCaptcha1.tokenT != tokenFix && idCaptcha1.tokenT != tokenFix2)
                    {
                        AndHUD.Shared.Dismiss();
                        btnBid1.Enabled = true;
                        btnBid2.Enabled = true;
                        btnBid3.Enabled = true;
                        btnBid4.Enabled = true;
                        btnBid5.Enabled = true;
                        AndHUD.Shared.ShowErrorWithStatus(this, idCaptcha1.keterangan, MaskType.Clear, TimeSpan.FromSeconds(3));
                        return;
                    }

                    // Non-cancelable, so only its two buttons or a successful save close it.
                    Dialog dialog = new Dialog(this);
                    dialog.SetCancelable(false);
                    dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                    dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    View view = LayoutInflater.Inflate(Resource.Layout.bid_soal, null);
                    dialog.SetContentView(view);
                    dialog.Show();
                    var btnBenar = view.FindViewById<Button>(Resource.Id.btnBenar);
                    var btnHapus = view.FindViewById<Button>(Resource.Id.btnHapus);
                    var inputCaptcha = view.FindViewById<TextView>(Resource.Id.input_jawab);
                    var jawaban = view.FindViewById<TextView>(Resource.Id.tv_token);
                    var rgp = view.FindViewById<RadioGroup>(Resource.Id.radioGroupCheckerBox);
                    var rdoBooster1 = view.FindViewById<RadioButton>(Resource.Id.rdo_booster1);
                    var rdoBooster2 = view.FindViewById<RadioButton>(Resource.Id.rdo_booster2);
                    var rdoBooster3 = view.FindViewById<RadioButton>(Resource.Id.rdo_booster3);
                    var rdoBooster4 = view.FindViewById<RadioButton>(Resource.Id.rdo_booster4);
                    var rdoBooster5 = view.FindViewById<RadioButton>(Resource.Id.rdo_booster5);
                    // Default 0, changed by the radio group. The closures read it when a submit
                    // button is clicked, so the choice made at that moment is sent.
                    int idBooster = 0;

                    // Maps the five radio buttons to 0 to 4; when none is checked the value falls
                    // back to 0.
                    rgp.CheckedChange += delegate
                    {
                        if (rdoBooster1.Checked)
                            idBooster = 0;
                        else  if (rdoBooster2.Checked)
                            idBooster = 1;
                        else if (rdoBooster3.Checked)
                            idBooster = 2;
                        else if (rdoBooster4.Checked)
                            idBooster = 3;
                        else if (rdoBooster5.Checked)
                            idBooster = 4;
                        else
                            idBooster = 0;
                    };

                    // Button labels start blank and the branch below sets them, so which button
                    // submits depends on the random draw.
                    btnBenar.Text = "";
                    btnHapus.Text = "";
                    // The question number token is suffixed and hashed once before it is sent back
                    // with the answer.
                    string noS = idCaptcha1.tokenNoS;
                    noS += "ApPmOBilE";
                    noS = MD5Hash(noS);

                    Random pertanyaan = new Random();
                    // Next(1, 10) yields 1 to 9. Even draws (2, 4, 6, 8) make btnBenar the submit
                    // button; odd draws (1, 3, 5, 7, 9) make btnHapus submit and btnBenar cancel.
                    int noSoal = pertanyaan.Next(1, 10);

                    // Each of the four combinations of even or odd draw and variant 1 or 2 wires
                    // its own pair of handlers. Variant 2 swaps subjek1 and subjek2 in the
                    // statement, but the question always ends with subjek2.
                    if (noSoal % 2 == 0)
                    {
                        // Variant 1 states the sentence as subjek1, teks, subjek2.
                        if (tokenFix == idCaptcha1.tokenT)
                        {
                            jawaban.Text = idCaptcha1.subjek1 + " " + idCaptcha1.teks + " " + idCaptcha1.subjek2 + ".\n\n" + idCaptcha1.pertanyaan + " " + idCaptcha1.subjek2 + "?";
                            btnBenar.Text = "Benar";
                            btnHapus.Text = "Batal";
                            // Submit handler, async so that it can await the answer request on the
                            // UI thread.
                            btnBenar.Click += async delegate
                            {
                                // Disabled at once so that a second tap cannot send the answer
                                // twice while the request is pending.
                                btnBenar.Enabled = false;
                                //jawaban 1 md5
                                string jawab = MD5Hash(inputCaptcha.Text);
                                // The typed answer is hashed, suffixed and hashed again, so the
                                // server receives a 32-character digest rather than the text.
                                jawab += "VerificatION";
                                jawab = MD5Hash(jawab);

                                //token
                                string j = "MmOR";
                                string k = randomKey(8, true);
                                string l = "pG";
                                string m = "D2";
                                string n = randomKey(8, true);

                                // Same 4 + 8 + 2 + 32 + 2 + 8 layout as the user token, 56
                                // characters, with different fixed parts.
                                string tokenJawabTemp = j + k + l + jawab + m + n;
                                AmbilKeterangan ambilKeterangan;
                                
                                // The answer URL combines four values from this method: the user
                                // token, the answer token, the hashed question number and the
                                // hashed question token.
                                urlCptch = "https://www.bidserver.example/lanrono_2/api.php/jawab_cptch/tb_token_cptch/" + tokenTempUsername + "/" + tokenJawabTemp + "/" + noS + "/" + tokenMd5Cptch +"/ini_mobile";
                                string responseCptch2;
                                try
                                {
                                    responseCptch2 = await FetchUserAsync(urlCptch);
                                }
                                catch
                                {
                                    internetRecon("BidBalang");
                                    return;
                                }
                                ambilKeterangan = JsonConvert.DeserializeObject<AmbilKeterangan>(responseCptch2);

                                // Status "1" means a correct answer and leads to the save request.
                                // The dialog stays open until that method dismisses it.
                                if (ambilKeterangan.status == "1")
                                {
                                    acak_dan_simpan_poin(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, cek, dialog, idBooster);
                                }
                                else
                                {
                                    // On a wrong answer the submit button is enabled again, the
                                    // dialog closes and a short wrong-answer toast is shown.
                                    btnBenar.Enabled = true;
                                    dialog.Dismiss();
                                    Toast.MakeText(this, "Jawaban anda salah", ToastLength.Short).Show();
                                }
                                // Runs on both outcomes right after the save call starts, since
                                // that call is not awaited, so the bid buttons become usable
                                // again.
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                            };
                            // Cancel enables the bid buttons again and closes the dialog without
                            // contacting the server.
                            btnHapus.Click += delegate
                            {
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                                dialog.Dismiss();
                            };
                        }
                        else if (tokenFix2 == idCaptcha1.tokenT)
                        {
                            // Variant 2 shows subjek2 first and subjek1 after teks.
                            jawaban.Text = idCaptcha1.subjek2 + " " + idCaptcha1.teks + " " + idCaptcha1.subjek1 + ".\n\n" + idCaptcha1.pertanyaan + " " + idCaptcha1.subjek2 + "?";
                            btnBenar.Text = "Benar";
                            btnHapus.Text = "Batal";
                            // Same submit steps as the variant 1 handler above, including the
                            // self-disable and the shared URL layout.
                            btnBenar.Click += async delegate
                            {
                                btnBenar.Enabled = false;
                                //jawaban 2 md5
                                string jawab = MD5Hash(inputCaptcha.Text);
                                jawab += "VerificatION";
                                jawab = MD5Hash(jawab);

                                //token
                                string j = "MmOR";
                                string k = randomKey(8, true);
                                string l = "pG";
                                string m = "D2";
                                string n = randomKey(8, true);

                                string tokenJawabTemp = j + k + l + jawab + m + n;

                                urlCptch = "https://www.bidserver.example/lanrono_2/api.php/jawab_cptch/tb_token_cptch/" + tokenTempUsername + "/" + tokenJawabTemp + "/" + noS + "/" + tokenMd5Cptch + "/ini_mobile";
                                string responseCptch2;
                                try
                                {
                                    responseCptch2 = await FetchUserAsync(urlCptch);
                                }
                                catch
                                {
                                    internetRecon("BidBalang");
                                    return;
                                }
                                AmbilKeterangan ambilKeterangan = JsonConvert.DeserializeObject<AmbilKeterangan>(responseCptch2);
                                if (ambilKeterangan.status == "1")
                                {
                                    acak_dan_simpan_poin(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, cek, dialog, idBooster);
                                }
                                else
                                {
                                    btnBenar.Enabled = true;
                                    dialog.Dismiss();
                                    Toast.MakeText(this, "Jawaban anda salah", ToastLength.Short).Show();
                                }
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                            };
                            btnHapus.Click += delegate
                            {
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                                dialog.Dismiss();
                            };
                            
                        }
                        
                        // Hides the overlay once the handlers are attached. tokenT is known to
                        // match one variant here, since the earlier check returned otherwise.
                        AndHUD.Shared.Dismiss();
                    }
                    else
                    {
                        // Odd draw: the roles are swapped, so btnHapus carries the "Benar" label
                        // and submits, while btnBenar cancels.
                        if (tokenFix == idCaptcha1.tokenT)
                        {
                            jawaban.Text = idCaptcha1.subjek1 + " " + idCaptcha1.teks + " " + idCaptcha1.subjek2 + ".\n\n" + idCaptcha1.pertanyaan + " " + idCaptcha1.subjek2 + "?";
                            // The labels are swapped to match the swapped roles, so the text a
                            // user reads still names what the button does.
                            btnBenar.Text = "Batal";
                            btnHapus.Text = "Benar";
                            btnBenar.Click += delegate
                            {
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                                dialog.Dismiss();
                            };
                            // Submit handler for the swapped layout; it disables btnHapus, the
                            // button that was tapped.
                            btnHapus.Click += async delegate
                            {
                                btnHapus.Enabled = false;
                                //jawaban 1 md5
                                string jawab = MD5Hash(inputCaptcha.Text);
                                jawab += "VerificatION";
                                jawab = MD5Hash(jawab);

                                //token
                                string j = "MmOR";
                                string k = randomKey(8, true);
                                string l = "pG";
                                string m = "D2";
                                string n = randomKey(8, true);

                                string tokenJawabTemp = j + k + l + jawab + m + n;
                                AmbilKeterangan ambilKeterangan;

                                urlCptch = "https://www.bidserver.example/lanrono_2/api.php/jawab_cptch/tb_token_cptch/" + tokenTempUsername + "/" + tokenJawabTemp + "/" + noS + "/" + tokenMd5Cptch + "/ini_mobile";
                                string responseCptch2;
                                try
                                {
                                    responseCptch2 = await FetchUserAsync(urlCptch);
                                }
                                catch
                                {
                                    internetRecon("BidBalang");
                                    return;
                                }
                                ambilKeterangan = JsonConvert.DeserializeObject<AmbilKeterangan>(responseCptch2);

                                if (ambilKeterangan.status == "1")
                                {
                                    acak_dan_simpan_poin(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, cek, dialog, idBooster);
                                }
                                else
                                {
                                    btnHapus.Enabled = true;
                                    dialog.Dismiss();
                                    Toast.MakeText(this, "Jawaban anda salah", ToastLength.Short).Show();
                                }
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                            };
                            
                        }
                        else if (tokenFix2 == idCaptcha1.tokenT)
                        {
                            // Variant 2 text with the swapped buttons: subjects reversed in the
                            // statement, question still ending with subjek2.
                            jawaban.Text = idCaptcha1.subjek2 + " " + idCaptcha1.teks + " " + idCaptcha1.subjek1 + ".\n\n" + idCaptcha1.pertanyaan + " " + idCaptcha1.subjek2 + "?";
                            btnBenar.Text = "Batal";
                            btnHapus.Text = "Benar";
                            btnBenar.Click += delegate
                            {
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                                dialog.Dismiss();
                            };
                            btnHapus.Click += async delegate
                            {
                                btnHapus.Enabled = false;
                                //jawaban 2 md5
                                string jawab = MD5Hash(inputCaptcha.Text);
                                jawab += "VerificatION";
                                jawab = MD5Hash(jawab);

                                //token
                                string j = "MmOR";
                                string k = randomKey(8, true);
                                string l = "pG";
                                string m = "D2";
                                string n = randomKey(8, true);

                                string tokenJawabTemp = j + k + l + jawab + m + n;

                                urlCptch = "https://www.bidserver.example/lanrono_2/api.php/jawab_cptch/tb_token_cptch/" + tokenTempUsername + "/" + tokenJawabTemp + "/" + noS + "/" + tokenMd5Cptch + "/ini_mobile";
                                string responseCptch2;
                                try
                                {
                                    responseCptch2 = await FetchUserAsync(urlCptch);
                                }
                                catch
                                {
                                    internetRecon("BidBalang");
                                    return;
                                }
                                AmbilKeterangan ambilKeterangan = JsonConvert.DeserializeObject<AmbilKeterangan>(responseCptch2);
                                if (ambilKeterangan.status == "1")
                                {
                                    acak_dan_simpan_poin(ap, data1, btnBid1, btnBid2, btnBid3, btnBid4, btnBid5, cek, dialog, idBooster);
                                }
                                else
                                {
                                    btnHapus.Enabled = true;
                                    dialog.Dismiss();
                                    Toast.MakeText(this, "Jawaban anda salah", ToastLength.Short).Show();
                                }
                                btnBid1.Enabled = true;
                                btnBid2.Enabled = true;
                                btnBid3.Enabled = true;
                                btnBid4.Enabled = true;
                                btnBid5.Enabled = true;
                            };
                            
                        }
                        // Dismissed here for the odd-draw branch, matching the even-draw branch.
                        AndHUD.Shared.Dismiss();
                    }
                }
                else
                {
                    // The server refused the bid. The buttons are enabled again before the error
                    // shows and the waiting screen opens.
                    AndHUD.Shared.Dismiss();
                    btnBid1.Enabled = true;
                    btnBid2.Enabled = true;
                    btnBid3.Enabled = true;
                    btnBid4.Enabled = true;
                    btnBid5.Enabled = true;
                    // Shows the server's reason for three seconds; the activity finishes right
                    // after starting the waiting screen.
                    AndHUD.Shared.ShowErrorWithStatus(this, jawaban1.keterangan, MaskType.Clear, TimeSpan.FromSeconds(3));
                    Intent i = new Intent(this, typeof(Bidbalang_tunggu));
                    StartActivity(i);
                    Finish();
                    
                }
            }
            else
            {
                // A countdown is still running. The buttons are enabled again, then the remaining
                // seconds are shown and the waiting screen opens.
                AndHUD.Shared.Dismiss();
                btnBid1.Enabled = true;
                btnBid2.Enabled = true;
                btnBid3.Enabled = true;
                btnBid4.Enabled = true;
                btnBid5.Enabled = true;

                // seconds_remaining comes from the timer service's JSON, for example 42, which
                // shows as "Tunggu 42 detik lagi".
                AndHUD.Shared.ShowErrorWithStatus(this, "Tunggu " + cekTimer.seconds_remaining + " detik lagi", MaskType.Clear, TimeSpan.FromSeconds(3));
                Intent i = new Intent(this, typeof(Bidbalang_tunggu));
                StartActivity(i);
                Finish();
            }
        }

        /// <summary>
        /// Returns true only when an active network exists and reports itself connected; with no
        /// active network it returns false.
        /// </summary>
        public bool isOnline()
        {
            var cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo activeNetwork = cm.ActiveNetworkInfo;
            return activeNetwork != null && activeNetwork.IsConnected;
        }

        /// <summary>
        /// Returns the MD5 of the text's ASCII bytes as lowercase hex. Non-ASCII characters are
        /// encoded as '?' before hashing.
        /// </summary>
        public static string MD5Hash(String text)
        {
            // A new provider is created for each call.
            MD5 md5 = new MD5CryptoServiceProvider();

            //compute hash from the bytes of text  
            md5.ComputeHash(Encoding.ASCII.GetBytes(text));

            //get hash result after compute it  
            byte[] result = md5.Hash;

            // MD5 gives 16 bytes and each becomes two hex digits through "x2", so the result is
            // always 32 characters, for example 0x0f becomes "0f".
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits  
                //for each byte  
                strBuilder.Append(result[i].ToString("x2"));
            }

            // Every token in this activity relies on this lowercase 32-character form, since
            // hashes are chained by string concatenation.
            return strBuilder.ToString();
        }

        /// <summary>
        /// Builds a string of exactly size characters. Each character is a digit or an uppercase
        /// letter, chosen about evenly by the parity of a random number, and the whole string is
        /// lowercased when lowerCase is true.
        /// </summary>
        public static string randomKey(int size, bool lowerCase)
        {
            var builder = new StringBuilder();
            var _random = new Random();
            char ch;
            // Runs from 1 to size inclusive, so size 8 gives eight characters and size 0 gives an
            // empty string.
            for (int i = 1; i < size + 1; i++)
            {
                // Next(100) returns 0 to 99, which holds 50 even and 50 odd values, so digits and
                // letters are equally likely.
                if (_random.Next(100) % 2 == 0)
                {
                    // Next(0, 9) excludes 9, so the digit is one of 0 to 8.
                    ch = _random.Next(0, 9).ToString()[0];

                    builder.Append(ch);
                }
                else
                {
                    // 65 + floor(26 × r) with r in [0, 1) gives 65 to 90, the range 'A' to 'Z';
                    // for example r = 0.5 gives 78, which is 'N'.
                    ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * _random.NextDouble() + 65)));

                    builder.Append(ch);
                }

            }

            // Lowercasing changes only the letters and leaves the digits as they are.
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }
    }
}
