/*
 * Submits an SN for the user named in the launching Intent's "username" extra, shows the server's
 * keterangan as a toast and then closes. The button handler upper-cases the text and rejects only
 * an empty entry. cek_sn_terdaftar builds the URL, fetches it through FetchUserAsync and parses
 * the reply into an InputSN. A network or parsing failure dismisses the HUD and shows the blocking
 * no-internet dialog instead of closing.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using RestSharp;
using static Android.Widget.TextView;

namespace RalriRa
{
    [Activity(Label = "Input SN" )]
    public class DaftarInputSNTelrizo : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.InputRegSNHome);

            Button btnDaftarInputSN = FindViewById<Button>(Resource.Id.btnDaftarKupon);
            EditText txtBoxInputSN = FindViewById<EditText>(Resource.Id.txtKupon);
            // Read once when the activity is created and reused for every submission.
            string username = Intent.GetStringExtra("username");

            btnDaftarInputSN.Click += delegate
            {
                string sn = txtBoxInputSN.Text;
                // Upper-casing comes before the empty check, so an entry of only whitespace is
                // still sent.
                sn = sn.ToUpper();
                if (sn != "")
                {
                    cek_sn_terdaftar(sn, username);
                }
                else
                {
                    Toast.MakeText(this, "Masukkan SN Anda", ToastLength.Long).Show();
                }
            };
        }

        /// <summary>
        /// Neither the back button nor an outside touch dismisses this dialog, and its only button
        /// exits the process.
        /// </summary>
        public void internetDropDialog()
        {
            Dialog dialog = new Dialog(this);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.DialogNointernet, null);
            dialog.SetCancelable(false);
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetContentView(view);
            dialog.Show();

            Button btnRetry = view.FindViewById<Button>(Resource.Id.btnRetry);
            btnRetry.Click += delegate
            {
                Java.Lang.JavaSystem.Exit(0);
            };
        }

        /// <summary>
        /// Sends a GET request and returns the full body as a string; errors propagate to the
        /// caller's catch.
        /// </summary>
        private async Task<string> FetchUserAsync(string url)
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
            catch
            {
                throw;
            }
        }

        private async void cek_sn_terdaftar(string sn, string username)
        {
            InputSN hasil = new InputSN();
            AppPreferences ap = new AppPreferences(Application.Context);
            AndroidHUD.AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, AndroidHUD.MaskType.Black, null);
            // Both the user name and the SN are escaped, so "A B/1" is sent as "A%20B%2F1".
            // Uri.EscapeDataString throws on null, so the activity needs the "username" extra.
            string url = "https://www.shoeshop.example/shop_2/api.php/cek_dan_tambah_sn/snkirim/" + Uri.EscapeDataString(username) + "/" + Uri.EscapeDataString(sn) + "/" + "ini_mobile";
            try
            {
                hasil = JsonConvert.DeserializeObject<InputSN>(await FetchUserAsync(url));
            }
            catch
            {
                AndroidHUD.AndHUD.Shared.Dismiss(this);
                internetDropDialog();
                return;
            }

            AndroidHUD.AndHUD.Shared.Dismiss(this);
            Toast.MakeText(this, hasil.keterangan, ToastLength.Long).Show();
            // Closes the screen only after a reply was parsed, once the toast has been shown.
            Finish();
        }
    }
}
