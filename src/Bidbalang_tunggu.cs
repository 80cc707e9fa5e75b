/*
 * Runs the BidBalang waiting screen. It shows an advert, the player's ranking and their remaining
 * chances, and on the play-again button it walks a chain of server checks before opening the game.
 * OnCreate fills the views from two JSON endpoints and loads the advert image through Picasso, at
 * a size picked from the screen density. The play-again handler first asks a remote timer whether
 * the cooldown is over. It then checks the account status, the block state, a server-time window
 * and the payment state, handing off through cek_bidder or cek_bidder2 to cek_status_bayar or
 * cek_status_bayar2. Network calls in that chain go through FetchUserAsync or CobaAsync, and a
 * failed call there ends in internetRecon, which closes this screen and opens the reconnect
 * screen.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using System.Net;
using Android.Webkit;
using System.Threading.Tasks;
using Java.IO;
using Android;
using Android.Graphics;
using Android.Bluetooth;
using Android.Util;
using Android.Support.V4.Content;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using System.IO;
using AndroidHUD;
using Square.Picasso;

namespace RalriRa
{
    /// <summary>
    /// Registered with Android as an activity titled BidBalang and locked to portrait orientation.
    /// </summary>
    [Activity(Label = "BidBalang", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Bidbalang_tunggu : Activity
    {

        /// <summary>
        /// Holds the last cek_bidder response parsed by cek_bidder or cek_bidder2; the payment
        /// checks receive it but replace only their own parameter with a fresh response.
        /// </summary>
        private UserData data1 = new UserData();
        /// <summary>
        /// Reused by ambilLebarLayout, which refills it from the default display on every call.
        /// </summary>
        private DisplayMetrics metrics = new DisplayMetrics();

        /// <summary>
        /// Reads the device clock; the play-again handler uses it only to pick the weekday name,
        /// while the window times come from the server clock saved in preferences.
        /// </summary>
        private AmbilWaktu dataWaktu1 = new AmbilWaktu();
        /// <summary>
        /// Overwritten with the server's date and time each time the play-again chain reaches a
        /// time check.
        /// </summary>
        private TanggalWaktu tanggalWaktu = new TanggalWaktu();

        /// <summary>
        /// async void, so exceptions thrown after an await outside the try blocks, such as a null
        /// cekTimer or jsonObj, are not caught here.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Create your application here
            SetContentView(Resource.Layout.bidbalangtunggu);

            // Views are looked up once here; the try and catch below fill the text views, and the
            // Picasso request fills imageInfo.
            TextView txtJudul = FindViewById<TextView>(Resource.Id.judul);
            TextView txtSubJudul = FindViewById<TextView>(Resource.Id.subJudul);
            TextView txtInfo1 = FindViewById<TextView>(Resource.Id.info1);
            TextView txtInfo2 = FindViewById<TextView>(Resource.Id.info2);
            TextView txtInfo3 = FindViewById<TextView>(Resource.Id.info3);
            TextView txtInfo4 = FindViewById<TextView>(Resource.Id.info4);
            ImageView imageInfo = FindViewById<ImageView>(Resource.Id.imageInfo);

            Button buttonMainLagi = FindViewById<Button>(Resource.Id.buttonMainLagi);
            Button buttonHalamanUtama = FindViewById<Button>(Resource.Id.buttonHalamanUtama);

            // Preferences supply the user name used in every endpoint path and the timer name, and
            // hold the server time saved during the play-again checks.
            var ap = new AppPreferences(Android.App.Application.Context);

            // Density factor, for example 2.0 on a 320 dpi screen, used later to pick the advert
            // image size.
            float densityLayout = ambilLebarLayout();
            //PROSES AMBIL IKLAN
            var uri3 = "https://www.shop-api.example/toko_2/api.php/ambil_iklan/tb_iklan/";
            
            // Base path for the advert image; the try block appends the advert's file name, and
            // the catch replaces the whole value with a fixed fallback image.
            var url = "https://www.shop-api.example/images/";
            // Either request failing, a body that doesn't parse, or a null deserialization result
            // whose field reads then throw, lands in the catch, which shows placeholder text
            // instead of the ranking.
            try
            {
                //AMBIL IKLAN
                var jsonObj = JsonConvert.DeserializeObject<AmbilIklan>(await FetchUserAsync(uri3));

                //AMBIL PERINGKAT
                var uri = "https://www.shop-api.example/toko_2/api.php/ambil_peringkat/tb_bid/" + ap.getNamaUser();
                // Ranking request keyed by the user name; the fields read below are the top three
                // names with their points, the user's own rank and points, and sisaTekan for the
                // remaining chances.
                var jsonObj1 = JsonConvert.DeserializeObject<DataBidBalang>(await FetchUserAsync(uri));
                // Weekday comes from the device clock and is formatted with the invariant culture,
                // so the English day names compared below match on any device locale.
                AmbilWaktu dataWaktu = new AmbilWaktu();

                // Friday and Saturday differ from the else branch only in the promised count of
                // chances for the next day: 72 instead of 36.
                if (dataWaktu.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Friday" || dataWaktu.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Saturday")
                {
                    // show ads heading
                    url = url + jsonObj.gambar;
                    txtJudul.Text = jsonObj.judul;
                    txtSubJudul.Text = jsonObj.keterangan;
                    txtInfo1.Text = "Peringkat BidBalang :";
                    txtInfo2.Text = "1." + jsonObj1.peringkat1 + "(" + jsonObj1.poin1 + "), " + "2." + jsonObj1.peringkat2 + "(" + jsonObj1.poin2 + "), " + "3." + jsonObj1.peringkat3 + "(" + jsonObj1.poin3 + ")";
                    txtInfo3.Text = "Peringkat anda : " + jsonObj1.rank + " dengan poin : " + jsonObj1.poinku;
                    txtInfo4.Text = "Kesempatan hari ini : " + jsonObj1.sisaTekan + " (dapatkan 72 kesempatan besok, jadi mainkan terus!)";

                }
                else
                {
                    // show ads heading
                    url = url + jsonObj.gambar;
                    txtJudul.Text = jsonObj.judul;
                    txtSubJudul.Text = jsonObj.keterangan;
                    txtInfo1.Text = "Peringkat BidBalang :";
                    txtInfo2.Text = "1." + jsonObj1.peringkat1 + "(" + jsonObj1.poin1 + "), " + "2." + jsonObj1.peringkat2 + "(" + jsonObj1.poin2 + "), " + "3." + jsonObj1.peringkat3 + "(" + jsonObj1.poin3 + ")";
                    txtInfo3.Text = "Peringkat anda : " + jsonObj1.rank + " dengan poin : " + jsonObj1.poinku;
                    txtInfo4.Text = "Kesempatan hari ini : " + jsonObj1.sisaTekan + " (dapatkan 36 kesempatan besok, jadi mainkan terus!)";
                }

            }
            catch
            {

                // Fallback content when either request fails; txtInfo4 keeps its layout text,
                // because the exception always comes before its assignment and only the first
                // three info views are reset here.
                url = "https://www.shop-api.example/images/galeri/107-u.jpg";
                txtJudul.Text = "Processor Man";
                txtSubJudul.Text = "Rp179.800";
                txtInfo1.Text = "Koneksi terganggu, coba lagi";
                txtInfo2.Text = "";
                txtInfo3.Text = "";
            }


            // Spinner with no timeout; it is dismissed a few statements later, once the Picasso
            // request is queued, because Into returns without waiting for the download.
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, maskType: MaskType.Black,
                timeout: null, cancelCallback: null);

            // Exact float equality against common Android density buckets: 4.0 gives 500 px, 3.0
            // gives 400, 2.0 gives 250, 1.5 gives 200, 1.0 gives 150 and 0.75 gives 100; any other
            // density, such as 2.625, falls to the final branch at 700 px.
            if (densityLayout == 4.0f)
            {
                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(500, 500).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            else if (densityLayout == 3.0f)
            {

                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(400, 400).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            else if (densityLayout == 2.0f)
            {

                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(250, 250).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            else if (densityLayout == 1.5)
            {

                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(200, 200).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            else if (densityLayout == 1.0f)
            {
                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(150, 150).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            else if (densityLayout == 0.75)
            {
                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(100, 100).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            else
            {
                //Lukisan pegangan tadi ditampilkan di imageview
                Picasso.With(this).Load(url).
                 Resize(700, 700).
                 Transform(new CropSquareRoundedCornerTransformation()).
                 CenterCrop().
                 Into(imageInfo);
            }
            AndHUD.Shared.Dismiss();

            // Going back to the home page only finishes this activity, which returns to the
            // activity below it on the back stack.
            buttonHalamanUtama.Click += delegate
            {
                Finish();
            };
            // Each tap starts a new check chain; the handler is async void, so its awaits free the
            // UI thread while the requests run.
            buttonMainLagi.Click += async delegate
            {
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, maskType: MaskType.Black,
                timeout: null, cancelCallback: null);
            
            CekTimer cekTimer = new CekTimer();
            // Timer address built from the timer name in preferences plus a fixed suffix;
            // CobaAsync turns the timer's 504 and 404 replies into JSON bodies instead of errors.
            var uri5 = "https://timercheck.io/"+ap.getNamaTimer()+"bid/";
            try
            {
                // Any failure that CobaAsync rethrows, or a body that doesn't parse, sends the
                // user to the reconnect screen with BidBalang passed as the activity extra.
                cekTimer = JsonConvert.DeserializeObject<CekTimer>(await CobaAsync(uri5));
            }
            catch
            {
                this.internetRecon("BidBalang");
                return;
            }

                // The cooldown counts as over only for these two messages, which CobaAsync
                // produces for a timed-out or never-set timer; any other body, such as a running
                // timer's reply, falls to the else branch that shows seconds_remaining.
                if (cekTimer.errorMessage == "504: timer timed out" || cekTimer.errorMessage == "404: timer has never been set")
                {
                //BIDBALANG PROSES
                var uri = "https://www.shop-api.example/toko_2/api.php/ambilWaktu_bid/tb_bid/" + ap.getNamaUser() + "/ini_mobile";
                // Its status decides the three branches below, and keterangan carries the message
                // shown for status 2 and for error statuses.
                AmbilKeterangan jsonObj;
                try
                {
                    jsonObj = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(uri));
                }
                catch
                {
                    // A failed or unparseable status request goes to the reconnect screen with
                    // MainActivity as the extra.
                    this.internetRecon("MainActivity");
                    return;
                }
                // Status "1" lets the flow go on. "2" shows the server's message as a toast, and
                // any other value shows it as an error.
                if (jsonObj.status == "1")
                {
                    // Everything from the block check up to starting cek_bidder or cek_bidder2
                    // runs in this try. A failed request, or an int.Parse on a non-numeric server
                    // field, ends in internetRecon with MenuUtama. Exceptions inside cek_bidder
                    // and cek_bidder2 do not reach this catch, because those methods are async
                    // void and have their own.
                    try
                    {
                        //Cek Blokir
                        uri = "https://www.shop-api.example/toko_2/api.php/cek_blokir_bidbalang/blokir_member/" + ap.getNamaUser();
                        var responseString = await FetchUserAsync(uri);
                        Cek_blokir cekBlok = JsonConvert.DeserializeObject<Cek_blokir>(responseString);


                        // blokir 0 is the unrestricted path, 2 allows play with the weekend rule
                        // further down, and any other value ends with the period-wait message.
                        if (cekBlok.blokir == 0)
                        {
                            //AMBIL WAKTU
                            uri = "https://www.shop-api.example/toko_2/api.php/ambil_waktu/";


                            responseString = await FetchUserAsync(uri);

                            tanggalWaktu = JsonConvert.DeserializeObject<TanggalWaktu>(responseString);
                            ap.hapusDateTime();
                            // Each server field goes through int.Parse, so a non-numeric value
                            // throws here into the surrounding catch.
                            ap.saveDateTime(int.Parse(tanggalWaktu.year), int.Parse(tanggalWaktu.month), int.Parse(tanggalWaktu.day), int.Parse(tanggalWaktu.hour), int.Parse(tanggalWaktu.minute), int.Parse(tanggalWaktu.second));

                            // waktuSekarang is rebuilt from the strings just saved, so it follows
                            // the server clock, while the weekday tested below comes from the
                            // device clock through dataWaktu1; near midnight the two can fall on
                            // different days.
                            DateTime waktuSekarang = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), int.Parse(ap.getHour()), int.Parse(ap.getMinute()), int.Parse(ap.getSecond()));
                            DateTime waktuMulai;
                            DateTime waktuSelesai;
                            // Every weekday branch sets the same window, 00:10:00 to 23:50:00 on
                            // the server's date.
                            if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Monday")
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);

                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Tuesday")
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);

                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Wednesday")
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Thursday")
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Friday")
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Saturday")
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else
                            {
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }

                            // Both comparisons are strict, so the edges count as closed: a server
                            // time of 23:49:59 passes, while 23:50:00 or 00:10:00 leads to the
                            // closed screen.
                            if (waktuSekarang > waktuMulai && waktuSekarang < waktuSelesai)
                            {
                                //Cek Status Masuk
                                uri = "https://www.shop-api.example/toko_2/api.php/cek_status_masuk_bid/status_bayar/" + ap.getNamaUser();
                                // The entry status fetched here only chooses between the two
                                // games; the chosen method fetches it again before acting.
                                responseString = await FetchUserAsync(uri);
                                CekStatusBidbalang cekSB = JsonConvert.DeserializeObject<CekStatusBidbalang>(responseString);
                                // Any keterangan other than "bid2" goes to cek_bidder, which also
                                // accepts "0" and refuses the rest with its error code.
                                if (cekSB.keterangan != "bid2")
                                {
                                    // cek_bidder and cek_bidder2 are not awaited; the handler
                                    // returns here while they carry on by themselves.
                                    cek_bidder(ap);
                                }
                                else if (cekSB.keterangan == "bid2")
                                {
                                    cek_bidder2(ap);
                                }


                            }
                            else
                            {

                                // Outside the window the closed-notice activity is started and
                                // this screen finishes, so Back does not return here.
                                AndHUD.Shared.Dismiss();
                                Toast.MakeText(this, "Bidbalang sudah ditutup", ToastLength.Long).Show();
                                StartActivity(new Intent(this, typeof(BidBalangTutup)));

                                Finish();
                            }

                        }

                        else if (cekBlok.blokir == 2)
                        {
                            //AMBIL WAKTU
                            uri = "https://www.shop-api.example/toko_2/api.php/ambil_waktu/";


                            responseString = await FetchUserAsync(uri);

                            tanggalWaktu = JsonConvert.DeserializeObject<TanggalWaktu>(responseString);
                            ap.hapusDateTime();
                            ap.saveDateTime(int.Parse(tanggalWaktu.year), int.Parse(tanggalWaktu.month), int.Parse(tanggalWaktu.day), int.Parse(tanggalWaktu.hour), int.Parse(tanggalWaktu.minute), int.Parse(tanggalWaktu.second));

                            DateTime waktuSekarang = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), int.Parse(ap.getHour()), int.Parse(ap.getMinute()), int.Parse(ap.getSecond()));
                            // hariBuka gets one label per device weekday; only "sabtu" (Saturday)
                            // and "minggu" (the else branch, which is Sunday) are tested later.
                            string hariBuka = "";
                            DateTime waktuMulai;
                            DateTime waktuSelesai;
                            if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Monday")
                            {
                                hariBuka = "senin";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);

                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Tuesday")
                            {
                                hariBuka = "selasa";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);

                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Wednesday")
                            {
                                hariBuka = "rabu";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Thursday")
                            {
                                hariBuka = "kamis";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Friday")
                            {
                                hariBuka = "jumat";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else if (dataWaktu1.ambilWaktuSekarangDalamDateTime().ToString("dddd", CultureInfo.InvariantCulture) == "Saturday")
                            {
                                hariBuka = "sabtu";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            else
                            {
                                hariBuka = "minggu";
                                waktuMulai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 00, 10, 00);
                                waktuSelesai = new DateTime(int.Parse(ap.getYear()), int.Parse(ap.getMonth()), int.Parse(ap.getDay()), 23, 50, 00);
                            }
                            if (waktuSekarang > waktuMulai && waktuSekarang < waktuSelesai)
                            {
                                // For blokir 2, weekdays follow the same path as blokir 0; on
                                // Saturday and Sunday only a bid2 status goes on, to cek_bidder2.
                                if (hariBuka != "minggu" && hariBuka != "sabtu")
                                {
                                    //Cek Status Masuk
                                    uri = "https://www.shop-api.example/toko_2/api.php/cek_status_masuk_bid/status_bayar/" + ap.getNamaUser();
                                    responseString = await FetchUserAsync(uri);
                                    CekStatusBidbalang cekSB = JsonConvert.DeserializeObject<CekStatusBidbalang>(responseString);
                                    if (cekSB.keterangan != "bid2")
                                    {
                                        cek_bidder(ap);
                                    }
                                    else if (cekSB.keterangan == "bid2")
                                    {
                                        cek_bidder2(ap);
                                    }

                                }
                                else
                                {
                                    //Cek Status Masuk
                                    uri = "https://www.shop-api.example/toko_2/api.php/cek_status_masuk_bid/status_bayar/" + ap.getNamaUser();
                                    responseString = await FetchUserAsync(uri);
                                    CekStatusBidbalang cekSB = JsonConvert.DeserializeObject<CekStatusBidbalang>(responseString);
                                    // On those two days any status other than bid2 is turned away
                                    // with the period-wait message.
                                    if (cekSB.keterangan != "bid2")
                                    {
                                        AndHUD.Shared.Dismiss();
                                        Toast.MakeText(this, "Maaf anda bisa memainkan bidbalang di periode selanjutnya, dengan batas waktu tunggu paling sedikit 3 bulan", ToastLength.Long).Show();
                                        Finish();
                                    }
                                    else if (cekSB.keterangan == "bid2")
                                    {
                                        cek_bidder2(ap);
                                    }

                                }
                            }

                            else
                            {
                                AndHUD.Shared.Dismiss();
                                Toast.MakeText(this, "Bidbalang sudah ditutup", ToastLength.Long).Show();
                                StartActivity(new Intent(this, typeof(BidBalangTutup)));

                                Finish();
                            }

                        }
                        else
                        {
                            // Any blokir value other than 0 or 2 ends here, without a time check.
                            AndHUD.Shared.Dismiss();
                            Toast.MakeText(this, "Maaf anda bisa memainkan bidbalang di periode selanjutnya, dengan batas waktu tunggu paling sedikit 3 bulan", ToastLength.Long).Show();
                            Finish();
                        }

                    }
                    catch
                    {
                        this.internetRecon("MenuUtama");
                    }

                }
                else if (jsonObj.status == "2")
                {
                    // Status 2 opens BidbalangTotalLebih and shows the server's message as a
                    // four-second toast; this screen is not finished, so it stays on the back
                    // stack.
                    AndHUD.Shared.Dismiss(this);
                    StartActivity(new Intent(this, typeof(BidbalangTotalLebih)));
                    AndHUD.Shared.ShowToast(this, jsonObj.keterangan, MaskType.Black, TimeSpan.FromSeconds(4), true);
                    return;
                }
                else
                {
                    AndHUD.Shared.Dismiss(this);
                    // An error status shows keterangan for three seconds and leaves the user on
                    // this screen to try again.
                    AndHUD.Shared.ShowErrorWithStatus(this, jsonObj.keterangan, MaskType.Clear, TimeSpan.FromSeconds(3));

                    return;
                }


            }
                else
                {
                    AndHUD.Shared.Dismiss(this);
                    // The timer reply's seconds_remaining tells the user how long the cooldown
                    // still runs; nothing is retried automatically.
                    AndHUD.Shared.ShowErrorWithStatus(this, "Tunggu "+cekTimer.seconds_remaining+ " detik lagi", MaskType.Clear, TimeSpan.FromSeconds(3));
                }

        };

        }

        /// <summary>
        /// Asks whether the user has bonus time. Status 0 shows the server's message and closes
        /// this screen, status 1 opens the game in a new task, and any other status leaves the
        /// spinner and the screen as they are. A failed request or an unparseable body goes to the
        /// reconnect screen.
        /// </summary>
        private async void cek_bonus_bidbalang(AppPreferences ap)
        {
            //Cek Bonus Bidbalang
            try
            {
                var uri = "https://www.shop-api.example/toko_2/api.php/cek_bonus_bidbalang/tb_waktu_tambahan/" + ap.getNamaUser();
                var responseString1 = await FetchUserAsync(uri);
                BonusBidbalang jsonObj2 = JsonConvert.DeserializeObject<BonusBidbalang>(responseString1);

                int menang = jsonObj2.status;
                if (menang == 0)
                {
                    Toast.MakeText(this, jsonObj2.keterangan, ToastLength.Long).Show();
                    AndHUD.Shared.Dismiss();
                    Finish();
                }
                else if (menang == 1)
                {
                    AndHUD.Shared.Dismiss();
                    this.StartActivity(new Intent(this, typeof(BidBalang)).SetFlags(ActivityFlags.NewTask));
                    Finish();
                }
            }
            catch
            {
                this.internetRecon("MenuUtama");
            }
        }
        /// <summary>
        /// Fetches the entry status again rather than using the caller's value; for "bid" or "0" it
        /// checks whether the user is already a bidder and goes on to the payment check for the
        /// first game.
        /// </summary>
        private async void cek_bidder(AppPreferences ap)
        {
            var uri = "https://www.shop-api.example/toko_2/api.php/cek_status_masuk_bid/status_bayar/" + ap.getNamaUser();
            string responseString1;
            try
            {
                responseString1 = await FetchUserAsync(uri);
            }
            catch
            {
                this.internetRecon("MainActivity");
                return;
            }
            CekStatusBidbalang cekSB = JsonConvert.DeserializeObject<CekStatusBidbalang>(responseString1);
            if (cekSB.keterangan == "bid" || cekSB.keterangan == "0")
            {
                //Cek Bidder
                try
                {
                    uri = "https://www.shop-api.example/toko_2/api.php/cek_bidder/status_bayar/" + ap.getNamaUser();
                    var responseString = await FetchUserAsync(uri);

                    data1 = JsonConvert.DeserializeObject<UserData>(responseString);

                    // When cek_bidder parses to 0, tambah_bidder is started but not awaited, so
                    // cek_status_bayar runs at once and the two requests can finish in either
                    // order; a non-numeric value throws into the catch.
                    if (int.Parse(data1.cek_bidder) == 0)
                    {
                        //Tambah Bidder
                        tambah_bidder(ap);
                    }
                        //Cek Status Bayar
                        cek_status_bayar(ap,data1);
                }
                catch
                {
                    this.internetRecon("MenuUtama");
                }
            }
            else if (cekSB.keterangan == "bid2")
            {
                // The status fetched again can differ from the one the caller saw; bid2 here ends
                // the chain with a notice instead of the payment check.
                Toast.MakeText(this, "Anda sudah mengikuti Bidbalang2 pada periode ini", ToastLength.Long).Show();
                AndHUD.Shared.Dismiss();
                Finish();
            }
            else
            {
                //Failed System
                Toast.MakeText(this, "Hubungi admin dengan error code (3879)", ToastLength.Long).Show();
                // Any other status shows a fixed error code and closes the screen.
                AndHUD.Shared.Dismiss();
                Finish();
            }
        }
        /// <summary>
        /// Same flow as cek_bidder but for the second game: "bid2" or "0" go on, ending in
        /// cek_status_bayar2, and any other status, "bid" included, gets the fixed error code.
        /// </summary>
        private async void cek_bidder2(AppPreferences ap)
        {
            var uri = "https://www.shop-api.example/toko_2/api.php/cek_status_masuk_bid/status_bayar/" + ap.getNamaUser();
            string responseString1;
            try
            {
                responseString1 = await FetchUserAsync(uri);
            }
            catch
            {
                this.internetRecon("MainActivity");
                return;
            }
            CekStatusBidbalang cekSB = JsonConvert.DeserializeObject<CekStatusBidbalang>(responseString1);
            if (cekSB.keterangan == "bid2" || cekSB.keterangan == "0")
            {
                //Cek Bidder
                try
                {
                    uri = "https://www.shop-api.example/toko_2/api.php/cek_bidder/status_bayar/" + ap.getNamaUser();
                    var responseString = await FetchUserAsync(uri);

                    data1 = JsonConvert.DeserializeObject<UserData>(responseString);

                    // Same unawaited tambah_bidder start as in cek_bidder, followed at once by the
                    // second game's payment check.
                    if (int.Parse(data1.cek_bidder) == 0)
                    {
                        //Tambah Bidder
                        tambah_bidder(ap);
                    }
                        //Cek Status Bayar
                        cek_status_bayar2(ap,data1);
                }
                catch
                {
                    this.internetRecon("MenuUtama");
                }
            }
            else if (cekSB.keterangan == "bid2")
            {
                Toast.MakeText(this, "Anda sudah mengikuti Bidbalang2 pada periode ini", ToastLength.Long).Show();
                AndHUD.Shared.Dismiss();
                Finish();
            }
            else
            {
                //Failed System
                Toast.MakeText(this, "Hubungi admin dengan error code (3879)", ToastLength.Long).Show();
                AndHUD.Shared.Dismiss();
                Finish();
            }
        }


        /// <summary>
        /// Reads status_bayar_bid from the payment endpoint. A value of 1 opens the game in a new
        /// task and closes this screen, 0 shows a not-paid toast and closes it, and other values
        /// leave things unchanged. The parameter data1 shadows the field, so the assignment below
        /// replaces only the local reference.
        /// </summary>
        private async void cek_status_bayar(AppPreferences ap,UserData data1)
        {
            try
            {
                var uri = "https://www.shop-api.example/toko_2/api.php/cek_status_bayar/status_bayar/" + ap.getNamaUser();
                var responseString = await FetchUserAsync(uri);

                data1 = JsonConvert.DeserializeObject<UserData>(responseString);
                // A null or non-numeric status_bayar_bid makes int.Parse throw, which goes to
                // internetRecon.
                int status = int.Parse(data1.status_bayar_bid);
                if (status == 0)
                {
                    Toast.MakeText(this, "Anda belum melakukan pembayaran game Bidbalang, coba lagi", ToastLength.Long).Show();
                    Finish();
                    return;
                }
                else if (status == 1)
                {
                    AndHUD.Shared.Dismiss();
                    // SetFlags replaces the intent's flags with NewTask alone before the game
                    // activity is started.
                    this.StartActivity(new Intent(this, typeof(BidBalang)).SetFlags(ActivityFlags.NewTask));
                    Finish();
                }
            }
            catch
            {
                this.internetRecon("MenuUtama");
            }

        }
        /// <summary>
        /// Same as cek_status_bayar, but it calls the second game's endpoint and reads its
        /// status_bayar_bid2 field.
        /// </summary>
        private async void cek_status_bayar2(AppPreferences ap, UserData data1)
        {
            try
            {
                var uri = "https://www.shop-api.example/toko_2/api.php/cek_status_bayar2/status_bayar/" + ap.getNamaUser();
                var responseString = await FetchUserAsync(uri);

                data1 = JsonConvert.DeserializeObject<UserData>(responseString);
                int status = int.Parse(data1.status_bayar_bid2);
                if (status == 0)
                {
                    Toast.MakeText(this, "Anda belum melakukan pembayaran game Bidbalang, coba lagi", ToastLength.Long).Show();
                    Finish();
                    return;
                }
                else if (status == 1)
                {
                    AndHUD.Shared.Dismiss();
                    this.StartActivity(new Intent(this, typeof(BidBalang)).SetFlags(ActivityFlags.NewTask));
                    Finish();
                }

            }
            catch
            {
                this.internetRecon("MenuUtama");
            }

        }

        /// <summary>
        /// Registers the user as a bidder with a GET whose body is read and discarded, so only a
        /// failure has a visible effect, the reconnect screen; callers don't await it.
        /// </summary>
        private async void tambah_bidder(AppPreferences ap)
        {
            var uri = "https://www.shop-api.example/toko_2/api.php/tambah_bidder/status_bayar/" + ap.getNamaUser();
            try
            {
                var responseString = await FetchUserAsync(uri);
                
            }
            catch
            {
                this.internetRecon("MenuUtama");
            }
        }

        //Ambil Picasso
        //START HERE
        //BLOCK CODE TO USE PICASSO
        public class CropSquareTransformation : Java.Lang.Object, ITransformation
        {
            /// <summary>
            /// Draws the source into a fixed 500 by 500 bitmap clipped to a circle, stretching it
            /// to fill the square whether or not it was square, then recycles the source, as
            /// Picasso requires of a transformation that returns a new bitmap.
            /// </summary>
            public Bitmap Transform(Bitmap scaleBitmapImage)
            {
                var width = 500;
                var height = 500;
                Bitmap output = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(output);

                Android.Graphics.Path path = new Android.Graphics.Path();
                // The circle's centre is (249.5, 249.5) and its radius is 250, so the clip spans
                // the whole 500 px square.
                path.AddCircle(((float)width - 1) / 2,
                        ((float)height - 1) / 2,
                        (Math.Min(((float)width), ((float)height)) / 2),
                        Android.Graphics.Path.Direction.Ccw);

                canvas.ClipPath(path);
                Bitmap bitmap = scaleBitmapImage;
                canvas.DrawBitmap(bitmap, new Rect(0, 0, bitmap.Width, bitmap.Height),
                        new Rect(0, 0, width, height), null);


                // output always comes from CreateBitmap and so is never the source, which means
                // the source is always recycled.
                if (output != scaleBitmapImage)
                {
                    scaleBitmapImage.Recycle();
                }

                return output;
            }

            /// <summary>
            /// Picasso uses Key as part of the cache key for images loaded with this
            /// transformation.
            /// </summary>
            public string Key
            {
                get
                {
                    return "square()";
                }
            }
        }


        public class CropSquareRoundedCornerTransformation : Java.Lang.Object, ITransformation
        {
            /// <summary>
            /// Keeps the source size and rounds its corners. A grey rounded rectangle is drawn as a
            /// mask on a transparent canvas, then SrcIn paints the source only where the mask has
            /// pixels, leaving the corners transparent.
            /// </summary>
            public Bitmap Transform(Bitmap scaleBitmapImage)
            {
                var width = scaleBitmapImage.Width;
                var height = scaleBitmapImage.Height;
                Bitmap output = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(output);
                Paint paint = new Paint();

                paint.AntiAlias = true;
                canvas.DrawARGB(0, 0, 0, 0);
                paint.Color = Android.Graphics.Color.Gray;
                Rect rect = new Rect(0, 0, width, height);
                RectF rectF = new RectF(rect);

                // 100f / 30 is about 3.33, which is below 10, so the clamp makes the radius 10 px
                // for every image regardless of its size.
                float radius = 100f / 30;
                radius = radius < 10 ? 10 : radius;
                canvas.DrawRoundRect(rectF, radius, radius, paint);
                paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
                canvas.DrawBitmap(scaleBitmapImage, rect, rect, paint);
                // Recycling the source is what Picasso expects when a transformation returns a new
                // bitmap, and output is always new here.
                if (output != scaleBitmapImage)
                {
                    scaleBitmapImage.Recycle();
                }
                return output;
            }

            /// <summary>
            /// Returns the same Key string as CropSquareTransformation.
            /// </summary>
            public string Key
            {
                get
                {
                    return "square()";
                }
            }
        }
        //**END***

        //Contoh Ambil Layout-nya
        public Bitmap GetImageBitmapFromUrl(string url)
        {
            // Returns null when url is the literal text "null", when the download is empty, or
            // when BitmapFactory cannot decode the bytes.
            Bitmap imageBitmap = null;

            if (url != "null")
            {
                // DownloadData blocks the calling thread until the whole body is in memory, and
                // any network error propagates to the caller.
                using (var webClient = new WebClient())
                {
                    //Line diatas webclient untuk download imagenya dalam bentuk array byte
                    var imageBytes = webClient.DownloadData(url);


                    if (imageBytes != null && imageBytes.Length > 0)
                    {
                        //Line ini mengubah array byte menjadi bitmap
                        imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                    }
                }
            }
            // Writes a fixed trace line to the console on every call, whatever the result.
            Console.Out.WriteLine("Return fn");
            return imageBitmap;
        }
        /// <summary>
        /// Scales the whole source into a new width by height bitmap with no clipping, so the image
        /// stretches when the aspect ratios differ; the source bitmap is left as it is.
        /// </summary>
        public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height)
        {
            int targetWidth = width;
            int targetHeight = height;
            Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth,
                    targetHeight, Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(targetBitmap);
            Bitmap sourceBitmap = scaleBitmapImage;
            canvas.DrawBitmap(sourceBitmap,
                    new Rect(0, 0, sourceBitmap.Width,
                            sourceBitmap.Height),
                    new Rect(0, 0, targetWidth,
                            targetHeight), null);
            return targetBitmap;
        }
        //Ini fungsi membentuk layout menjadi kotak dan melengkung di pinggirnya
        public Bitmap getRectangleRoundedCornerShape(Bitmap scaleBitmapImage, int width, int height, int pixel)
        {
            int targetWidth = width;
            int targetHeight = height;
            Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth,
                    targetHeight, Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(targetBitmap);
            Paint paint = new Paint();
            paint.AntiAlias = true;
            canvas.DrawARGB(0, 0, 0, 0);
            paint.Color = Android.Graphics.Color.Gray;
            Rect rect = new Rect(0, 0, targetWidth, targetHeight);
            RectF rectF = new RectF(rect);

            // The radius is one sixth of the shorter side, with a floor of 10: 300 by 200 gives
            // 200/6, about 33.3 px, while 48 by 48 gives 8, which is raised to 10.
            float radius = width > height ? ((float)height) / 6 : ((float)width) / 6;
            radius = radius < 10 ? 10 : radius;
            canvas.DrawRoundRect(rectF, radius, radius, paint);
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
            // The same rect serves as source and destination, so the source is copied from its
            // top-left corner without scaling, and anything beyond width by height is cut off.
            canvas.DrawBitmap(scaleBitmapImage, rect, rect, paint);

            return targetBitmap;
        }
        //Ende

        //dapatin lebar hp
        //START HERE
        public float ambilLebarLayout()
        {
            // GetMetrics fills the shared metrics field; Density is the logical density factor,
            // 1.0 at 160 dpi, not a width in pixels.
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            
            return metrics.Density;
        }

        // pengecekan timer
        private async Task<String> CobaAsync(String url)
        {

            // Sends the same GET as FetchUserAsync, but a 504 or 404 reply is turned into a small
            // JSON body carrying errorMessage instead of an exception, so the timer check can
            // treat both as an expired cooldown.
            String status;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                // GetResponseAsync throws WebException for non-success HTTP status codes, which is
                // how the 504 and 404 replies reach the catch.
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        return stream.ReadToEnd();

                    }
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                // With an HTTP reply, status is the HttpStatusCode name, such as GatewayTimeout
                // for 504 or NotFound for 404; without one it is the WebExceptionStatus name, such
                // as ConnectFailure, which matches neither string.
                status = errorResponse != null ? errorResponse.StatusCode.ToString() : ex.Status.ToString();
                errorResponse?.Close();
                if (status == "GatewayTimeout")
                {
                    // Json.NET accepts the single-quoted property, and the message text equals the
                    // string the play-again handler compares against.
                    return "{'errorMessage':'504: timer timed out'}";
                }
                else if (status == "NotFound")
                {

                    return "{'errorMessage':'404: timer has never been set'}";
                }
                else
                {
                    // Any other failure reaches the caller, which goes to the reconnect screen.
                    throw;
                }

            }

        }

        //Internet Menyala
        //NYALA IN
        //START HERE
        public void internetRecon(String x)
        {
            // Dismisses any spinner, opens InternetReconnect with the given name in the activity
            // extra, and finishes this screen; callers pass BidBalang, MainActivity or MenuUtama.
            AndHUD.Shared.Dismiss();
            Intent i = new Intent(this, typeof(InternetReconnect));
            i.PutExtra("activity", x);
            this.StartActivity(i);

            Finish();
        }
        private async Task<String> FetchUserAsync(String url)
        {
            // BLOCK CODE TO TEST INTERNET CONNECTIVITY                    
            try
            {
                // A plain GET whose whole body is returned as a string; a failure, including a
                // non-success status, is passed on for the caller's try block to handle.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        return stream.ReadToEnd();

                    }
                }

            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }
}
