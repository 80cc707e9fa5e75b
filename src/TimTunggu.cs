/*
 * Drives the waiting screen between TIM questions. After a connectivity check, OnCreate makes a
 * fixed sequence of GET requests: a timer ping, the current question number, the entry status, the
 * timer state and the ranking. Their answers pick the title text, the number shown and what
 * btnSelanjutnya does. FetchUserAsync lets every failure reach OnCreate, FetchPokeAsync turns any
 * failure into a fixed reply, and TimerAsync turns 504 and 404 answers into errorMessage JSON. A
 * request failure ends the screen through internetDropDialog, which can only exit, or through
 * internetRecon, which hands over to InternetReconnect.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using RalriRa;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using Org.Json;
using Newtonsoft.Json;
using Android.Content.PM;
using Android.Net;
using AndroidHUD;
using Java.Lang;
using Exception = System.Exception;
using Uri = Android.Net.Uri;
using File = Java.IO.File;
using Java.Interop;
using Toast = Android.Widget.Toast;
using Android.Content.Res;
using Android.Media;
using Android.Preferences;
using Android.Graphics;
using Android.Views;
using Android.Provider;
using Syncfusion.SfDataGrid;
using static Android.Support.V4.Widget.SwipeRefreshLayout;
using RestSharp;
using Android.Support.V7.App;
using Android.Runtime;

namespace RalriRa
{
    [Activity (Label = "TOMBOL INDONESIA MAKMUR")]			
    public class TimTunggu: Activity
    {

        /// <summary>
        /// Declared async void because Android calls OnCreate without awaiting it. The layout is
        /// set and views are found synchronously, and everything after the first await runs later,
        /// on the UI thread.
        /// </summary>
        protected async override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
            SetContentView (Resource.Layout.layout23);

            Button btnSelanjutnya = FindViewById<Button>(Resource.Id.btnSelanjutnya);
			Button btnPoke = FindViewById<Button>(Resource.Id.btnPoke);
            TextView txtJudulTIm = FindViewById<TextView>(Resource.Id.txtJudulTIm);
            TextView txtNomorSoal = FindViewById<TextView>(Resource.Id.txtNomorSoal);

            Context context = global::Android.App.Application.Context;
            AppPreferences ap = new AppPreferences (context);

            // Clears any HUD still showing from an earlier screen before this screen shows its
            // own.
            AndroidHUD.AndHUD.Shared.Dismiss(context);

            // The HUD stays up until the leaderboard is filled at the end. A path that leaves
            // through internetRecon or internetDropDialog stops instead of dismissing it here.
            AndroidHUD.AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null);

            // This checks only the device's network state. The server can still be unreachable,
            // and the try blocks below handle that case.
            if (isOnline()) {			

				// Attached before any request, so it works whichever branch runs below; each tap
				// sends one request and shows the reply's keterangan. FetchPokeAsync does not pass
				// request failures on, so this handler has no try.
				btnPoke.Click += async (sender, e) => {
					string cekPokeUrl = "https://www.quizserver.example/lanrono_2/api.php/poke_teman_seprov/mbr_telrizo/" + ap.getNamaUser() +"/ini_mobile/";
					var json_cekPoke = await FetchPokeAsync(cekPokeUrl);
					var cekHasilPoke = JsonConvert.DeserializeObject<CekPoke>(json_cekPoke);
					Toast.MakeText (this, cekHasilPoke.keterangan, ToastLength.Long).Show();					
					return;
				};					



                //kirim timer
                string url_timer = "https://timercheck.io/" + ap.getNamaTimer ()+ "timMini" + "/" + "0/";
                // The reply body is discarded, so this call only has to complete. A WebException
                // here leads to the exit dialog rather than the reconnect screen.
                try { //mulai cek apakah terkoneksi server
                    await FetchUserAsync(url_timer);
                } catch (WebException ex){
                    // Error handling for any connection exception
                    var response = (ex.Response as HttpWebResponse)?.StatusCode;
                    var htmlContent = "{'errorMessage':'" + response + "'}";
                    internetDropDialog();
                    return;
                }


                SoalTIM soalku = new SoalTIM();
                // Must come first, because its nomor_soal plus one is the number every branch
                // below starts from.
                var url = "https://www.quizserver.example/lanrono_2/api.php/ambil_nomor_soal/tb_tim/" + ap.getNamaUser ();
                try { //mulai cek apakah terkoneksi server
                    soalku = JsonConvert.DeserializeObject<SoalTIM>(await FetchUserAsync(url));
                } catch (WebException ex){
                    // Error handling for any connection exception
                    var response = (ex.Response as HttpWebResponse)?.StatusCode;
                    var htmlContent = "{'errorMessage':'" + response + "'}";
                    internetRecon("TimTunggu");
                    return;
                }

                int nomorSoal = soalku.nomor_soal;
                // This gives the next question; for example, a stored 4 becomes 5.
                nomorSoal += 1;


                // The object is replaced so the entry status is not read from the earlier
                // response.
                soalku = new SoalTIM();
                url = "https://www.quizserver.example/lanrono_2/api.php/ambil_status_masuk_tim/status_bayar/" + ap.getNamaUser ();
                try { //mulai cek apakah terkoneksi server
                    soalku = JsonConvert.DeserializeObject<SoalTIM> (await FetchUserAsync(url));
                } catch (WebException ex){
                    // Error handling for any connection exception
                    var response = (ex.Response as HttpWebResponse)?.StatusCode;
                    var htmlContent = "{'errorMessage':'" + response + "'}";
                    internetRecon("TimTunggu");
                    return;

                }

                // Values 1 and 0 select the branches below; any other value matches none of them,
                // leaving the layout's title and no button handler.
                int statusMasuk = soalku.status_masuk_tim;
                CekTimer ambilTime = new CekTimer();
                // Fetched through TimerAsync rather than FetchUserAsync, so that a 504 or 404
                // comes back as errorMessage text instead of an exception.
                url = "https://timercheck.io/" + ap.getNamaTimer ()+ "tim" + "/";
                try { //mulai cek apakah terkoneksi server
                    ambilTime = JsonConvert.DeserializeObject<CekTimer>(await TimerAsync(url));
                } catch (WebException ex){
                    // Error handling for any connection exception
                    var response = (ex.Response as HttpWebResponse)?.StatusCode;
                    var htmlContent = "{'errorMessage':'" + response + "'}";
                    internetDropDialog();
                    return;
                }

                // Checked first, so a finished quiz takes precedence over every timer and status
                // case. For example, a stored 20 becomes 21, is shown as 20, and the button only
                // closes the screen.
                if (nomorSoal > 20){
                    txtJudulTIm.Text = "Anda sudah selesai menjawab semua soal yang disediakan, silahkan tunggu sampai T.I.M dibuka kembali. Anda berakhir pada soal nomor :";
                    nomorSoal = 20;

                    btnSelanjutnya.Click += (object sender, EventArgs e) => 
                    {
                        Finish();
                    };
                } else if ((ambilTime.errorMessage == "504: timer timed out" || ambilTime.errorMessage == "404: timer has never been set") && statusMasuk == 1){

                    // Reached when the timer has expired or was never set while the entry status
                    // is 1. The value from this request decides between closing and rejoining.
                    url = "https://www.quizserver.example/lanrono_2/api.php/tim_cek_ganti_hari_ambil_timer/tim_cek_hari/" + ap.getNamaUser ();
                    try { //mulai cek apakah terkoneksi server
                        ambilTimmer ambil_timer = JsonConvert.DeserializeObject<ambilTimmer> (await FetchUserAsync(url));
                        int timer = ambil_timer.timer;

                        // Only 1 closes; every other value offers a rejoin.
                        if (timer == 1){
                            // Both outcomes step back to the question already reached, for example
                            // from 5 to 4.
                            nomorSoal -= 1;
                            txtJudulTIm.Text = "Waktu anda habis, silahkan tunggu sampai T.I.M dibuka kembali. Anda berakhir pada soal nomor :";

                            btnSelanjutnya.Click += (object sender, EventArgs e) => 
                            {
                                Finish();
                            };

                        } else {
                            nomorSoal -= 1;
                            txtJudulTIm.Text = "Anda bisa mengikuti tim kembali, tetapi nilai yang sudah anda kumpulkan akan direset ulang. Anda berakhir pada soal nomor :";

                            // This handler captures url and nomorSoal, and both are last changed
                            // before any tap can run it, so the reset request and the saved number
                            // use their final values.
                            btnSelanjutnya.Click += async (object sender, EventArgs e) => 
                            {
                                // Disabled before the await so that a second tap cannot send
                                // another reset request while the first is still running. Nothing
                                // re-enables the button.
                                btnSelanjutnya.Enabled = false;

                                // This URL ends with an extra ini_mobile segment that the URL in
                                // the statusMasuk 0 branch lacks.
                                url = "https://www.quizserver.example/lanrono_2/api.php/tim_cek_ganti_hari/tim_cek_hari/" + ap.getNamaUser () + "/"+ ap.getNamaTimer ()+ "/"+ "ini_mobile" + "/";

                                try { //mulai cek apakah terkoneksi server
									await FetchUserAsync(url);
                                } catch (WebException ex){
                                    // Error handling for any connection exception
                                    var response = (ex.Response as HttpWebResponse)?.StatusCode;
                                    var htmlContent = "{'errorMessage':'" + response + "'}";
                                    internetDropDialog();
                                    return;
                                }

                                // Each stored value is removed and then saved again before TIM
                                // starts; saveSoalTim stores the literal text soalTim.
                                ap.hapusNomorSoalTim();
                                ap.saveNomorSoalTIM(nomorSoal.ToString());
                                ap.hapusSoalTim();
                                ap.saveSoalTim("soalTim");

                                Intent intent = new Intent(this, typeof(TIM));
                                StartActivity(intent);
                                Finish();
                            };
                        }
                    }catch (WebException ex){
                        // Error handling for any connection exception
                        var response = (ex.Response as HttpWebResponse)?.StatusCode;
                        var htmlContent = "{'errorMessage':'" + response + "'}";
                        internetRecon("TimTunggu");
                        return;
                    }
                }else if (statusMasuk == 1){
                    // The timer is still running but the entry status is 1. The screen shows the
                    // last question reached, one less than the next, and only allows closing.
                    nomorSoal -= 1;
                    txtJudulTIm.Text = "T.I.M sudah ditutup, silahkan tunggu sampai T.I.M dibuka kembali. Anda berakhir pada soal nomor :";

                    btnSelanjutnya.Click += (object sender, EventArgs e) => 
                    {
                        Finish();
                    };

                }else if (statusMasuk == 0){
                    // With entry status 0, the number stays at the next question, and the button
                    // saves it and opens TIM.
                    txtJudulTIm.Text = "Tekan Selanjutnya Untuk Melanjutkan ke Soal Nomor";

                    btnSelanjutnya.Click += async (object sender, EventArgs e) => 
                    {
                        btnSelanjutnya.Enabled = false;

                        // The same reset request as in the rejoin case, but without the ini_mobile
                        // segment. A failure here goes to InternetReconnect rather than the exit
                        // dialog.
                        url = "https://www.quizserver.example/lanrono_2/api.php/tim_cek_ganti_hari/tim_cek_hari/" + ap.getNamaUser () +"/"+ap.getNamaTimer ()+ "/";
                        try {  //mulai cek apakah terkoneksi server
							await FetchUserAsync(url);
                        } catch (WebException ex){
                            // Error handling for any connection exception
                            var response = (ex.Response as HttpWebResponse)?
                                            .StatusCode;
                            var htmlContent = "{'errorMessage':'" + response + "'}";
                            internetRecon("TimTunggu");
                            return;
                        }

                        ap.hapusNomorSoalTim();
                        ap.saveNomorSoalTIM(nomorSoal.ToString());
                        ap.hapusSoalTim();
                        ap.saveSoalTim("soalTim");

                        Intent intent = new Intent(this, typeof(TIM));
                        StartActivity(intent);
                        Finish();
                    };
                }

                // Set after the branches, so it shows the adjusted value: capped at 20, reduced by
                // one, or unchanged for status 0.
                txtNomorSoal.Text = nomorSoal.ToString();


                DataTIM dataTimKu = new DataTIM();

                TextView txtPeringkat1 = FindViewById<TextView>(Resource.Id.txtPeringkat1);
                TextView txtPeringkat2 = FindViewById<TextView>(Resource.Id.txtPeringkat2);
                TextView txtPeringkat3 = FindViewById<TextView>(Resource.Id.txtPeringkat3);
                TextView txtPoinKu = FindViewById<TextView>(Resource.Id.txtPoinKu);

                // The last request; the HUD shown at the start of OnCreate stays up until it
                // finishes.
                var urlPeringkat = "https://www.quizserver.example/lanrono_2/api.php/ambil_peringkat_tim/tb_tim/" + ap.getNamaUser ();
                try{ //mulai cek apakah terkoneksi server
                    dataTimKu = JsonConvert.DeserializeObject<DataTIM>(await FetchUserAsync(urlPeringkat));
                }
                catch (WebException ex)
                {
                    // Error handling for any connection exception
                    var response = (ex.Response as HttpWebResponse)?
                                    .StatusCode;
                    var htmlContent = "{'errorMessage':'" + response + "'}";
                    internetRecon("TimTunggu");
                    return;
                }

                // Unfilled string fields are null and concatenate as empty text.
                txtPoinKu.Text = "Skor Anda = " + dataTimKu.poinku_tim;
                txtPeringkat1.Text = "1. " + dataTimKu.username_prop_1 + " | " + dataTimKu.prop_rank_1;
                txtPeringkat2.Text = "2. " + dataTimKu.username_prop_2 + " | " + dataTimKu.prop_rank_2;
                txtPeringkat3.Text = "3. " + dataTimKu.username_prop_3 + " | " + dataTimKu.prop_rank_3;

                // Reached only when every request above has succeeded.
                AndroidHUD.AndHUD.Shared.Dismiss(this);
            }
            else
            {
                // No request is made when the device reports no connection.
                internetDropDialog();
            }
        }

		/// <summary>
		/// Unlike FetchUserAsync, this catches every exception and returns a fixed reply with
		/// status 0, so the poke handler always gets JSON to read. Newtonsoft's parser accepts the
		/// single quotes.
		/// </summary>
		private async Task<string> FetchPokeAsync(string url)
		{
			try
			{
				var request = (HttpWebRequest)HttpWebRequest.Create(url);
				request.ContentType = "application/json";
				request.Method = "GET";
				// Both using blocks release the response and its stream even when ReadToEnd
				// throws.
				using (WebResponse response = await request.GetResponseAsync())
				{
					using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
					{
						return reader.ReadToEnd();
					}
				}
			}
			catch
			{
				return "{'status':'0','keterangan':'Gagal menghubungkan ke server, coba lagi...'}";
			}
		}

        /// <summary>
        /// Any failure is passed on to the caller, whose catch leaves the screen.
        /// </summary>
        private async Task<string> FetchUserAsync(string url)
        {
            try
            {
                var request = (HttpWebRequest) HttpWebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the body of a successful reply. For a 504 or 404 it returns built JSON whose
        /// errorMessage OnCreate compares by exact text.
        /// </summary>
        private async Task<string> TimerAsync(string url)
        {
            try
            {
                var request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                // A WebException with no HTTP response, such as a DNS or connect failure, goes to
                // the caller.
                var httpResponse = ex.Response as HttpWebResponse;
                if (httpResponse == null)
                {
                    throw;
                }

                var status = httpResponse.StatusCode;

                if (status == HttpStatusCode.GatewayTimeout)
                {
                    // Closed here because the error response's body is never read; the returned
                    // text is built in this method.
                    httpResponse.Close();
                    return "{'errorMessage':'504: timer timed out'}";
                }
                else if (status == HttpStatusCode.NotFound)
                {
                    httpResponse.Close();
                    return "{'errorMessage':'404: timer has never been set'}";
                }
                else
                {
                    // Any other HTTP status goes to the caller, like a lost connection.
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds a dialog from layout21 that neither the back key nor a tap outside can dismiss,
        /// so its exit button is the only way out.
        /// </summary>
        public void internetDropDialog()
        {
            Dialog confirmationDialog = new Dialog(this);
            // hides the title
            confirmationDialog.Window.RequestFeature(WindowFeatures.NoTitle);

            confirmationDialog.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);
            var view = this.LayoutInflater.Inflate(Resource.Layout.layout21, null);

            confirmationDialog.SetCancelable(false);
            confirmationDialog.SetCanceledOnTouchOutside(false);

            confirmationDialog.SetContentView(view);

            // shows the dialog
            confirmationDialog.Show();

            // dialog button keluar
            Button dialogKeluar = view.FindViewById<Button>(Resource.Id.btnDialogKeluar);
            dialogKeluar.Click += (object sender, EventArgs e) =>
            {
                // Ends the whole process, not just this activity.
                JavaSystem.Exit(0);
            };
        }

        public bool isOnline() 
        {
			// ActiveNetworkInfo is null when there is no active network, and that counts as
			// offline.
			ConnectivityManager cm = (ConnectivityManager) GetSystemService(ConnectivityService);
            NetworkInfo netInfo = cm.ActiveNetworkInfo;
            return netInfo != null && netInfo.IsConnected;
        }

        /// <summary>
        /// Gives InternetReconnect the passed name under the activity key, starts it, then finishes
        /// this activity so it does not remain on the back stack.
        /// </summary>
        public void internetRecon(string namaActivity) {

            var intent = new Intent(this, typeof(InternetReconnect));

            intent.PutExtra("activity", namaActivity);

            this.StartActivity(intent);
            Finish();

        }
    }
}
