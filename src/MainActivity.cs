/*
 * Launcher screen: it starts a server announcement check, goes straight to the main menu when a
 * user name is already stored, and otherwise shows the login form. A login posts the credentials
 * as form fields to the site API. On success it stores the returned user data through
 * AppPreferences and opens MenuUtama; a network or parse failure opens InternetPutus instead. The
 * announcement check fetches JSON with a plain GET and opens InfoServer only when the server marks
 * it active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidHUD;
using Newtonsoft.Json;
using RalriRa.KumpulanClass;

namespace RalriRa
{
    [Activity(Label = "RalriRa", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {
        private Context mContext = Android.App.Application.Context;
        private DefaultClass defaultData = new DefaultClass();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppPreferences ap = new AppPreferences(mContext);
            // cekInfoServer is async void and is not awaited, so OnCreate carries on at once. The
            // announcement screen may open on top of the menu or the login form once the response
            // arrives.
            cekInfoServer();

            //Sudah login: langsung ke menu utama, pesan dari notifikasi diteruskan
            if (ap.getNamaUser() != "")
            {
                Intent Main = new Intent(this, typeof(MenuUtama));
                // Forwards pergiKe from the launching intent unchanged; GetStringExtra yields null
                // when the extra is missing.
                Main.PutExtra("pergiKe", Intent.GetStringExtra("pergiKe"));
                StartActivity(Main);
                // Finish removes the launcher from the back stack, so Back from the menu does not
                // return to the login form.
                this.Finish();
                return;
            }

            SetContentView(Resource.Layout.Main);
            EditText txtUsername = FindViewById<EditText>(Resource.Id.username);
            EditText txtPassword = FindViewById<EditText>(Resource.Id.password);
            Button btnLogin = FindViewById<Button>(Resource.Id.buttonLogin);
            Button btnDaftar = FindViewById<Button>(Resource.Id.buttonDaftar);

            btnLogin.Click += (b, c) =>
            {
                if (txtUsername.Text == "" || txtPassword.Text == "")
                {
                    Toast.MakeText(this, "Username dan password harus diisi", ToastLength.Long).Show();
                }
                else
                {
                    login(ap, txtUsername.Text, txtPassword.Text);
                }
            };
            btnDaftar.Click += (b, c) =>
            {
                StartActivity(typeof(DaftarInputSN));
            };
        }

        //Metode login lewat API form
        private async void login(AppPreferences ap, string username, string password)
        {
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
            IxvoviaClass root = null;
            try
            {
                // The device IP is fetched first because it is sent as one of the form fields.
                await defaultData.AmbilAlamatIP();
                var values = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("function", "login"),
                    new KeyValuePair<string, string>("username", username),
                    new KeyValuePair<string, string>("password", password),
                    new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
                    new KeyValuePair<string, string>("browser", defaultData.application)
                };
                var client = new HttpClient();
                client.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);
                var responses = await client.PostAsync(defaultData.linkWebsite + defaultData.linkApi, new FormUrlEncodedContent(values));
                root = JsonConvert.DeserializeObject<IxvoviaClass>(await responses.Content.ReadAsStringAsync());
            }
            catch
            {
                AndHUD.Shared.Dismiss(this);
                StartActivity(typeof(InternetPutus));
                return;
            }
            AndHUD.Shared.Dismiss(this);

            // A body that deserialises to null, or lacks ixvovia or status, counts as a connection
            // error rather than a failed login.
            if (root == null || root.ixvovia == null || root.ixvovia.status == null)
            {
                Toast.MakeText(this, "Terjadi kesalahan koneksi, silahkan dicoba lagi", ToastLength.Long).Show();
            }
            else if (root.ixvovia.status.code == "1")
            {
                // Code "1" means success. Only the first hasil entry is used, and the stored
                // password is the SimpleService.MD5Hash of what was typed, not the text itself.
                Hasil hasil = root.ixvovia.hasil[0];
                ap.saveLogin(hasil.username, hasil.loginCode, SimpleService.MD5Hash(password), hasil.namaTimer);
                StartActivity(typeof(MenuUtama));
                this.Finish();
            }
            else
            {
                Toast.MakeText(this, root.ixvovia.status.keterangan, ToastLength.Long).Show();
            }
        }

        //Metode untuk menampilkan pengumuman dari server
        private async void cekInfoServer()
        {
            Ambil_info_server info = null;
            try
            {
                // FetchUserAsync2 returns "[]" on failure. A JSON array cannot deserialise into
                // Ambil_info_server, so that throws, the empty catch swallows it and info stays
                // null.
                info = JsonConvert.DeserializeObject<Ambil_info_server>(await FetchUserAsync2("https://www.tokosepatu.example/lanrono_2/api.php/ambil_info_server/info_server/"));
            }
            catch
            {
            }
            // Status 1 is the only value that shows the announcement; each field is passed to
            // InfoServer as an extra.
            if (info != null && info.status == 1)
            {
                Intent Main = new Intent(this, typeof(InfoServer));
                Main.PutExtra("judul", info.judul);
                Main.PutExtra("subjudul", info.subjudul);
                Main.PutExtra("info1", info.info1);
                Main.PutExtra("info2", info.info2);
                Main.PutExtra("info3", info.info3);
                Main.PutExtra("info4", info.info4);
                Main.PutExtra("info5", info.info5);
                Main.PutExtra("foto", info.foto);
                StartActivity(Main);
            }
        }

        /// <summary>
        /// Returns the whole response body as text, or "[]" for any failure. That includes HTTP
        /// error statuses, which GetResponseAsync raises as exceptions.
        /// </summary>
        public static async Task<string> FetchUserAsync2(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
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
            catch
            {
                return "[]";
            }
        }
    }
}
