/*
 * Asks the server whether an entered SN is registered and, if it is, opens the Register activity
 * with the SN, points and SN type from the reply. The button handler upper-cases the text and
 * calls cek_sn_terdaftar, which shows a progress HUD, fetches JSON through FetchUserAsync and
 * deserializes it into UserData. A reply whose cek_sn_terdaftar is "0" only shows its keterangan
 * as a toast. A network or parsing failure hands over to InternetReconnect through internetRecon.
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
    [Activity(Label = "Daftar input sn", Theme = "@android:style/Theme.NoTitleBar")]
    public class DaftarInputSN : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This is passed into each check only as a starting value, and cek_sn_terdaftar
            // replaces its own copy of the reference with the parsed reply.
            UserData data1 = new UserData();
            SetContentView(Resource.Layout.InputRegSN);

            Button btnDaftarInputSN = FindViewById<Button>(Resource.Id.btnDaftarKupon);
            EditText txtBoxInputSN = FindViewById<EditText>(Resource.Id.txtKupon);

            btnDaftarInputSN.Click += delegate
            {
                string sn = txtBoxInputSN.Text;
                // The check runs after upper-casing, so a text made only of spaces is not empty
                // and is still sent.
                sn = sn.ToUpper();
                if (sn != "")
                {
                    cek_sn_terdaftar(sn, data1);
                }
                else
                {
                    Toast.MakeText(this, "Masukkan SN Anda", ToastLength.Long).Show();
                }
            };
        }

        /// <summary>
        /// Shows a dialog that the back button and outside touches cannot dismiss, and its only
        /// button ends the whole process.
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
        /// Puts this activity's name in the "activity" extra for InternetReconnect, then finishes
        /// this one.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            Intent intentInternet = new Intent(this, typeof(InternetReconnect));
            intentInternet.PutExtra("activity", namaActivity);
            this.StartActivity(intentInternet);
            this.Finish();
        }

        /// <summary>
        /// Sends a plain GET and returns the whole response body as a string; any web or stream
        /// error propagates to the caller.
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

        private async void cek_sn_terdaftar(string sn, UserData data1)
        {
            AndroidHUD.AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, AndroidHUD.MaskType.Black, null);
            // The SN is escaped so that it stays one path segment: "A B/1" is sent as "A%20B%2F1".
            string url = "https://www.shoeshop.example/shop_2/api.php/cek_sn_terdaftar/snkirim/" + Uri.EscapeDataString(sn);
            try
            {
                data1 = JsonConvert.DeserializeObject<UserData>(await FetchUserAsync(url));
            }
            catch
            {
                internetRecon("DaftarInputSN");
                return;
            }

            // Any other value, including null, counts as registered and leads to Register.
            if (data1.cek_sn_terdaftar == "0")
            {
                AndroidHUD.AndHUD.Shared.Dismiss(this);
                Toast.MakeText(this, data1.keterangan, ToastLength.Long).Show();
            }
            else
            {
                AndroidHUD.AndHUD.Shared.Dismiss(this);

                var intent = new Intent(this, typeof(Register));
                intent.PutExtra("dataSN", data1.sn);
                intent.PutExtra("dataPoin", data1.point);
                intent.PutExtra("jenisSN", data1.jenisSN);
                this.StartActivity(intent);
            }

        }
    }
}
